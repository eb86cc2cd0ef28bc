/*
 * Keeps a list of actions, each with a unique identifier. AddAction refuses null and duplicate
 * IDs, and ExecuteAction looks an action up by ID and runs it.
 */
namespace lornerex.App.Datamodel
{
    public class bbDMActions
    {
        #region events
        #endregion events

        #region public
        /// <summary>
        /// Scans the list in insertion order and compares with ordinal string equality. It returns
        /// the first match, or null when no action has that ID.
        /// </summary>
        public bbDMAction FindActionByID(string actionID)
        {
            foreach (var a in _Actions)
            {
                if (a.ActionID == actionID) return a;
            }
            return null;
        }

        public async System.Threading.Tasks.Task ExecuteAction(string actionID, object dataContext)
        {
            var da = FindActionByID(actionID);
            if (da != null)
            {
                // The object that the action returns is awaited and then discarded.
                await da.ExecuteAction(dataContext);
                return;
            }
            // Reached only when no action has the ID; the message is the not-found text with the
            // requested ID appended.
            throw new Exception(d.dp.notFoundActionID + actionID);
        }
        #endregion public

        #region internal
        public void AddAction(bbDMAction action)
        {
            if (action == null) throw new Exception(d.dp.cantAddNullAction);
            // A duplicate ID would make lookups depend on insertion order, so it is refused before
            // adding.
            if (FindActionByID(action.ActionID) != null) throw new Exception(d.dp.actionIDMustBeUnique + action.ActionID);
            _Actions.Add(action);
        }
        #endregion internal

        #region private fields
        private List<bbDMAction> _Actions = new List<bbDMAction>();
        #endregion private fields

        #region private methods
        #endregion private methods
    }
}
