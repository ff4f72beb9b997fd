/*
 * Reads a task count from the start of a file at a given path, and pairs a name with a task count
 * in a small value type.
 */
namespace ConversationEditor {
    public struct QuestReference {
        public string name;
        public int tasks;
        public QuestReference(string n, int t) {
            name = n;
            tasks = t;
        }
    }

    public class QuestInfo {
        private int numTasks = 0;

        //read the amount of tasks
        public QuestInfo(string path) {
            Utility.GameReader reader = new Utility.GameReader(path);
            // If any check here fails, the later reads are skipped and the task count stays 0.
            if (reader.IsOpen() && reader.ReadMagic('Q', 'S', 'T', '2') && reader.ReadInt32() == 1) {
                uint questid = reader.ReadUInt32();
                numTasks = reader.ReadInt32();
            }
        }

        public int GetNumTasks() {
            return numTasks;
        }
    }
}
