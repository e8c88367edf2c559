/*
 * Wraps one shared NLog logger whose database target writes to the application's SQLite file.
 * GetLogger must run before any Debug, Info or Error call, since they all use the nlogger field
 * set there. Each call passes through log, which lowers the level to Debug when the FDA module is
 * off and makes sure the log table has a time_zone column. It then attaches action, type, user and
 * time zone properties to the event.
 */
using LanroVel.Consts;
using LanroVel.Utils;
using System;
using System.Data.SQLite;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace LanroVel
{
    /// <summary>
    /// Logger
    /// </summary>
    public sealed class logger
    {
        /// <summary>
        /// Recorded as the username until ChangeUser is called.
        /// </summary>
        private static string defaultUser = T._("系统"); // user not login yet
        private static string currUsername = defaultUser;
        private static Logger nlogger;

        public static Logger GetLogger(string dbPassword)
        {
            if (nlogger == null)
            {
                // Loads Log/NLog.config and points its db target at the current database file,
                // appending the password only when one is given.
                init(dbPassword);
                nlogger = LogManager.GetCurrentClassLogger(); // retrieve
            }

            return nlogger;
        }

        public static void ChangeUser(string username)
        {
            currUsername = username;
        }

        // reset db connection string
        private static void init(string dbPassword)
        {
            XmlLoggingConfiguration config = new XmlLoggingConfiguration(Public.BasePath + "/Log/NLog.config", true);
            DatabaseTarget target = config.FindTargetByName("db") as DatabaseTarget;
            string newConnStr = "Data Source=" + Db.FilePath + (string.IsNullOrEmpty(dbPassword) ? "" : "; Password=" + dbPassword);
            target.ConnectionString = newConnStr;
            LogManager.Configuration = config;
        }

        // debug
        public static void Debug(Actions action, string msg)
        {
            log(LogLevel.Debug, action, msg, 0);
        }

        // info
        public static void Info(Actions action, string msg)
        {
            log(LogLevel.Info, action, msg, 0);
        }

        // info with parameter_id
        public static void Info(Actions action, string msg, int parametersID)
        {
            log(LogLevel.Info, action, msg, parametersID);
        }

        // error
        public static void Error(Actions action, string msg)
        {
            log(LogLevel.Error, action, msg, 0);
        }

        // log
        private static void log(LogLevel level, Actions action, string msg, int parametersID)
        {
            // Without the FDA module every entry is recorded as Debug, whatever level the caller
            // asked for.
            if (!Public.EnableFDAModule)
            {
                level = LogLevel.Debug;
            }

            CheckTimezoneColumn();

            LogEventInfo info = new LogEventInfo(level, "", msg);
            info.Properties["action"] = action.ToString();
            info.Properties["parametersID"] = parametersID;
            // The type is the first character of the action's numeric value, e.g. an action equal
            // to 305 gives '3'.
            info.Properties["type"] = ((int)action).ToString()[0];
            info.Properties["username"] = currUsername;
            info.Properties["time_zone"] = DateTimeUtil.GetCurrTimeZone();
            
            nlogger.Log(info);
        }

        // Adds the time_zone column to the log table, compatible with early version
        private static void CheckTimezoneColumn()
        {
            try
            {
                bool haveTimezonColumn = false;
                SQLiteConnection conn = Db.GetConnection();
                SQLiteCommand cmdCheck = new SQLiteCommand(conn);
                cmdCheck.CommandText = "PRAGMA table_info([log])";
                using (SQLiteDataReader reader = cmdCheck.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string item = reader["name"] as string;
                        if (item.Equals("time_zone"))
                        {
                            haveTimezonColumn = true;
                            break;
                        }
                    }
                }
                if(!haveTimezonColumn)
                {
                    // Existing rows get a single space as their time zone.
                    cmdCheck.CommandText = "ALTER TABLE log ADD COLUMN time_zone nvarchar(50) DEFAULT ' '";
                    cmdCheck.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
