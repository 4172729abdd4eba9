/*
 * Groups IUndoRedoData entries into one named ICommand and replays their operation data in
 * priority order. Do runs ascending by Priority, and UnDo runs descending, so the undo reverses
 * the do order. ReDo runs ascending but puts Delete entries first within equal priority. The list
 * is held by reference, so changes the caller makes to it show in later calls.
 */
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.Framework.UndoRedo;

namespace BriraLin.RAC.Core.UndoRedo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;    

    public class RacUndoRedoCommand : ICommand
    {
        #region Constructors (1)

        public RacUndoRedoCommand(IList<IUndoRedoData> aCommands, string aCommandName)
        {                        
            _commands = aCommands;
            CommandName = aCommandName;
        }

        #endregion

        #region ICommand Implementations (4)

        public string CommandName
        {
            get { return _commandName; }
            private set { _commandName = value; }
        }
        
        public void Do()
        {
            foreach (var command in _commands.OrderBy(c => c.Priority))
            {
                command.OperationData.Do();
            }
        }

        public void UnDo()
        {            
            // LINQ ordering is stable, so entries with equal priority keep their list order here
            // rather than being reversed.
            foreach (var command in _commands.OrderByDescending(c => c.Priority))
            {
                command.OperationData.Undo();
            }
        }

        public void ReDo()
        {
            // For example, Create@1, Delete@1 and X@2 replay as Delete@1, Create@1, X@2, because
            // Delete maps to 1 and sorts first under ThenByDescending.
            var dataSorted = _commands.OrderBy(c => c.Priority)
                                  .ThenByDescending(c => c.Type == UndoRedoType.Delete ? 1 : 0);

            foreach (var command in dataSorted)
            {
                command.OperationData.Redo();
            }
        }

        #endregion

        #region Other Data Fields (2)

        private readonly IList<IUndoRedoData> _commands;
        private string _commandName;

        #endregion
    }
}
