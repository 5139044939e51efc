// Stand-in for the MySQLDriverCS driver, which no package registry serves.
// It holds only the members that the site's code calls, and hands each call on to MySql.Data.
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;

namespace MySQLDriverCS
{
    public class MySQLConnection : IDisposable
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class MySQLParameter
    {
        public MySQLParameter(string name, DbType type)
        {
            Name = name;
            Type = type;
        }

        public string Name;
        public DbType Type;
        public object Value;
    }

    public class MySQLCommand : IDisposable
    {
        public MySQLConnection Connection;
        public CommandType CommandType;
        public string CommandText;
        public readonly List<MySQLParameter> Parameters = new List<MySQLParameter>();

        internal MySqlCommand Build()
        {
            MySqlCommand command = new MySqlCommand(CommandText, Connection.Inner);
            command.CommandType = CommandType;
            foreach (MySQLParameter p in Parameters)
            {
                MySqlParameter inner = new MySqlParameter(p.Name, p.Value);
                inner.DbType = p.Type;
                command.Parameters.Add(inner);
            }
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (MySqlCommand command = Build()) return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (MySqlCommand command = Build()) return command.ExecuteScalar();
        }

        public MySQLDataReader ExecuteReaderEx()
        {
            return new MySQLDataReader(Build().ExecuteReader());
        }

        public void Dispose()
        {
        }
    }

    public class MySQLDataReader
    {
        private readonly MySqlDataReader inner;

        internal MySQLDataReader(MySqlDataReader reader)
        {
            inner = reader;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            return inner.Read();
        }
    }

    public class MySQLDataAdapter
    {
        public MySQLCommand SelectCommand;

        public int Fill(DataTable table)
        {
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(SelectCommand.Build())) return adapter.Fill(table);
        }

        public int Fill(DataSet dataSet)
        {
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(SelectCommand.Build())) return adapter.Fill(dataSet);
        }
    }
}
