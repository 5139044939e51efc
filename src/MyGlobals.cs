/*
 * Holds the database connection string, read once from configuration.
 */
using System.Configuration;

public class MyGlobals
{
    // web.config'deki bağlantı cümlesi
    public static string GloConnStr = ConfigurationManager.ConnectionStrings["GloConnStr"].ConnectionString;
}
