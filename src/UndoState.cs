using System;
using System.Collections.Generic;
using System.IO;
using Common;


namespace ConversationEditor {
    /// <summary>
    /// This is used for keeping track of changes made in both levels and values
    /// </summary>
    public class UndoState {
        public enum Type{
            Change, //a change of visibility or a text change
            Add, //adding a new step
            Remove, //removing an existing step
            MoveUp,
            MoveDown,
            Move
        }

        private Type type;
        private ConversationStep step;
        private MemoryStream stream;
        private Language language;
        private ConversationStep link;
        private ConversationStep parent;
        private int index;
        private List<ConversationStep> steps;

        /// <summary>
        /// The parent and index are captured now so a removed or moved step can later be put back
        /// at its old position, and the substeps so a changed step can get them back.
        /// </summary>
        public UndoState(Type stateType, ConversationStep affectedStep, MemoryStream dataStream, Language currentLanguage, ConversationStep stepLink) {
            type = stateType;
            step = affectedStep;
            stream = dataStream;
            language = currentLanguage;
            link = stepLink;
            parent = affectedStep.GetParent();
            steps = new List<ConversationStep>(affectedStep.GetSteps());
            // A step without a parent is recorded at index 0.
            if (parent != null) {
                // If the step is missing from its parent's list, IndexOf gives -1 and that is
                // stored as the index.
                index = parent.GetSteps().IndexOf(step);
            }
            else {
                index = 0;
            }
        }

        public Type GetActionType() {
            return type;
        }

        public ConversationStep GetStep() {
            return step;
        }

        public MemoryStream GetStream() {
            return stream;
        }

        public Language GetLanguage() {
            return language;
        }

        public ConversationStep GetLink() {
            return link;
        }

        public ConversationStep GetParent() {
            return parent;
        }

        public int GetIndex() {
            return index;
        }

        public List<ConversationStep> GetSteps() {
            return steps;
        }
    }
}
