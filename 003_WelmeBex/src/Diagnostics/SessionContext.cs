/*
 * Session state tied to a ConnectionManager. Each instance also creates its own ModeRequest(241).
 */
using SQLite;
namespace Diagnostics
{
    public class SessionContext
    {
        readonly ConnectionManager manager;
        Tables.LookupTable table;
        Configuration3.SelectionList selection;
        ParameterId parameter;
        ab.ye kind;
        /// <summary>
        /// Created by a field initializer, so it exists before the constructor body runs.
        /// </summary>
        readonly Model.ModeBase request = new ModeRequest(241);
        public SessionContext(ConnectionManager manager)
        {
            this.manager = manager;
        }
    }
}
