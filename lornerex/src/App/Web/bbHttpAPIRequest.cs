/*
 * Request type for the web API that so far declares only an empty parameterless constructor and no
 * other members.
 */
namespace lornerex.App.Web
{
    public class bbHttpAPIRequest
    {
        #region [ Prop Public ]



        #endregion

        #region [ Ctor ]

        public bbHttpAPIRequest()
        {

        }

        #endregion

        #region [ Method Public ]



        #endregion

        #region [ Method Protected ]



        #endregion

        #region [ Method Private ]



        #endregion

    }
}
