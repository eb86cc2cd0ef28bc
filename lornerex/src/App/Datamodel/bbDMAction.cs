/*
 * Base for actions that the data model finds and registers; each subclass gives a fixed identifier
 * and an asynchronous operation run on a data context.
 */
namespace lornerex.App.Datamodel
{
    public abstract class bbDMAction
    {
        #region constructors
        #endregion constructors

        #region events
        #endregion events

        #region public
        public abstract string ActionID { get; }

        public abstract System.Threading.Tasks.Task<object> ExecuteAction(object dataContext);
        #endregion public

    }
}
