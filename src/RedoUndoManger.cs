using System;
using System.Collections.Generic;
using System.Linq;

namespace ScreenSharp
{
    /// <summary>
    /// Provides redo and undo functionality on any type of object with a generic stack.
    /// </summary>
    class RedoUndoManger
    {
        /// <summary>
        /// The current state is held apart from both stacks. Pushing A, B, C leaves C current and
        /// B, A on the undo stack; Undo then returns B and puts C on the redo stack.
        /// </summary>
        private object _currentState;
        /// <summary>
        /// The first push only sets the current state, and a null current state is never saved
        /// here. Check CanUndo before calling Undo: Pop throws on an empty stack after the current
        /// state has already gone onto the redo stack.
        /// </summary>
        private Stack<Object> _undoStack = new Stack<object>();
        /// <summary>
        /// Pushing a new state does not clear this stack, so call ClearRedoStack on each new
        /// action. Redo uses the same ordering as Undo, so check CanRedo first.
        /// </summary>
        private Stack<Object> _redoStack = new Stack<object>();


        /// <summary>
        /// Sets the current state to the speciifed state and pushes the previous
        /// state onto the undo stack. Should be called every time a new action
        /// is made, so that it can be undone and redone.
        /// </summary>
        /// <param name="state">Custom object state.</param>
        public void PushCurrentState(object state)
        {
            //can be null after first state pushed
            if (this._currentState != null)
            {
                //add current state onto undo stack
                this._undoStack.Push(this._currentState);
            }

            //set new state to latest
            this._currentState = state;
        }

        /// <summary>
        /// Gets the previous object state and pushes the current state onto the redo stack.
        /// </summary>
        /// <returns>Top-most object of the undo stack.</returns>
        /// <exception cref="System.InvalidOperationException">The stack is empty.</exception>
        public object Undo()
        {
            //add current state to redo stack
            this._redoStack.Push(this._currentState);

            //get state from undo stack
            this._currentState = this._undoStack.Pop();

            //return this state
            return this._currentState;
        }

        /// <summary>
        /// Redoes the last method called on Undo().
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">The stack is empty.</exception>
        public object Redo()
        {
            //add current state to undo so that we can undo again after
            this._undoStack.Push(this._currentState);

            //get redo state
            this._currentState = this._redoStack.Pop();

            return this._currentState;
        }

        /// <summary>
        /// Clears the redo stack. Call this on every new action.
        /// </summary>
        public void ClearRedoStack()
        {
            this._redoStack.Clear();
        }

        /// <summary>
        /// Gets a value indicating whether there are previous states on the stack.
        /// </summary>
        public bool CanUndo
        {
            get { return this._undoStack.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether there are more recent states on the stack.
        /// </summary>
        public bool CanRedo
        {
            get { return this._redoStack.Count > 0; }
        }
    }
}
