/*
 * Inserts one row holding a user name and email into the Users table of the database named by the
 * MyDB connection string. It reports whether that insert wrote a row.
 */
using System.Web;

namespace WebApplication2.Core
{
    public class RegisterController
    {
        public bool Register(string userName, string email)
        {
            var sqlConnection = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["MyDB"].ToString());

            try
            {
                sqlConnection.Open();
                // The values go in as parameters rather than being joined into the SQL text, so
                // quotes in a name or email cannot change the statement.
                var sqlCommand = new System.Data.SqlClient.SqlCommand("INSERT INTO Users(UserName, Email) VALUES(@UserName, @Email) ", sqlConnection);
                sqlCommand.CommandType = System.Data.CommandType.Text;
                var sqlParameter = new System.Data.SqlClient.SqlParameter("@UserName", userName);
                var sqlParameter2 = new System.Data.SqlClient.SqlParameter("@Email", email);
                sqlCommand.Parameters.Add(sqlParameter);
                sqlCommand.Parameters.Add(sqlParameter2);

                // ExecuteNonQuery returns the number of rows affected, so a one-row insert yields
                // 1 and returns true. Database errors throw instead of returning false.
                if (sqlCommand.ExecuteNonQuery() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                // Runs after either return and on exceptions, so the connection is always
                // released.
                if (sqlConnection != null) sqlConnection.Dispose();
            }

        }
    }
}
