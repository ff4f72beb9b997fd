/*
 * Keeps saved states on two last-in-first-out stacks, one for undo and one for redo; callers push
 * and pop each side themselves, as nothing here moves an entry from one stack to the other.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// An undo stack and a redo stack of entries; the newest entry of each comes off first.
    /// </summary>
    public class UndoList<T>
    {
        private Stack<T> undo = new Stack<T>();
        private Stack<T> redo = new Stack<T>();

        public void PushUndo( T state )
        {
            this.undo.Push( state );
        }

        /// <summary>
        /// Stack.Pop throws InvalidOperationException when empty, so check CanUndo first.
        /// </summary>
        public T PopUndo()
        {
            return this.undo.Pop();
        }

        public void PushRedo( T state )
        {
            this.redo.Push( state );
        }

        public T PopRedo()
        {
            return this.redo.Pop();
        }

        public bool CanUndo()
        {
            return this.undo.Count > 0;
        }

        public bool CanRedo()
        {
            return this.redo.Count > 0;
        }

        public void Clear()
        {
            this.undo.Clear();
            this.redo.Clear();
        }

        /// <summary>
        /// Empties only the redo stack; undo entries stay.
        /// </summary>
        public void ClearRedo()
        {
            this.redo.Clear();
        }
    }
}
