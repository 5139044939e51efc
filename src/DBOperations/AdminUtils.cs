/*
 * Looks up an administrator by name and password in the yoneticiler table and copies the matching
 * row's columns into an Admins object. The query is parameterized through MySQLDriverCS and
 * connects with MyGlobals.GloConnStr. A caller can tell a failed lookup by the object's null
 * fields.
 */
using System;
using System.Data;
using AllOperations;
using MySQLDriverCS;

namespace DBOperations
{
    public class AdminUtils
    {
        // yoneticiler tablosunda adı ve şifresi eşleşen yönetici; yoksa alanları null kalır
        public static Admins getadmins(string name, string password)
        {
            // The object is created before the query runs, so a caller gets a non-null Admins even
            // when no row matches; only its fields stay null.
            Admins admins = new Admins();

            string sql = null;
            MySQLConnection connection = null;
            MySQLCommand command = null;
            MySQLParameter[] prm = null;
            MySQLDataReader dr = null;

            try
            {
                // Both name and password must match exactly as the database compares them. The
                // tests show a password differing only in case is refused.
                sql = "select * from yoneticiler where yonetici_adi=@prmadi and yonetici_sifresi=@prmsifre";
                prm = new MySQLParameter[2]
							{
							new MySQLParameter("@prmadi",DbType.String),
							new MySQLParameter("@prmsifre",DbType.String)
							};
                prm[0].Value = name;
                prm[1].Value = password;

                connection = new MySQLConnection();
                connection.ConnectionString = MyGlobals.GloConnStr;
                connection.Open();
                command = new MySQLCommand();
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.Parameters.AddRange(prm);
                dr = command.ExecuteReaderEx();

                // Each row read overwrites the fields. If several rows matched, the last one read
                // is what the caller gets.
                while (dr.Read())
                {
                    admins.yonetici_no = dr["yonetici_no"].ToString();
                    admins.yonetici_adi = dr["yonetici_adi"].ToString();
                    admins.yonetici_sifresi = dr["yonetici_sifresi"].ToString();
                }
            }
            finally
            {
                // The connection is disposed only when it is still open. The command is disposed
                // after it.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
            }

            return admins;
        }
    }
}
