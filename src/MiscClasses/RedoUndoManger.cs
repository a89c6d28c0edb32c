/*
 * Tracks a current state plus undo and redo stacks of untyped objects. PushCurrentState moves the
 * old current state onto the undo stack. Undo and Redo each swap the current state with the top of
 * the other stack, and both throw on an empty stack, so callers check CanUndo or CanRedo first.
 * Example: after pushing A, B, C, Undo returns B with C on the redo stack.
 */
using System.Collections.Generic;

namespace ScreenSharp.MiscClasses
{
    class RedoUndoManger
    {
        readonly Stack<object> _undoStack = new Stack<object>();
        readonly Stack<object> _redoStack = new Stack<object>();
        object _currentState = null;

        public void PushCurrentState(object state)
        {
            // The first push has no prior state, so it is not stored, and undo cannot go back
            // before it.
            if (_currentState != null)
                _undoStack.Push(_currentState);

            _currentState = state;
        }

        public object Undo()
        {
            _redoStack.Push(_currentState);
            _currentState = _undoStack.Pop();
            return _currentState;
        }

        public object Redo()
        {
            _undoStack.Push(_currentState);
            _currentState = _redoStack.Pop();
            return _currentState;
        }

        /// <summary>
        /// PushCurrentState leaves the redo stack intact, so callers clear it themselves when a new
        /// edit starts a new branch.
        /// </summary>
        public void ClearRedoStack()
        {
            _redoStack.Clear();
        }

        public bool CanUndo
        {
            get
            {
                return _undoStack.Count > 0;
            }
        }

        public bool CanRedo
        {
            get
            {
                return _redoStack.Count > 0;
            }
        }
    }
}
