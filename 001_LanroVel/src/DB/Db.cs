using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using LanroVel.Conf;
using LanroVel.Models;
using LanroVel.Utils;
using Newtonsoft.Json;

namespace LanroVel
{
    /// <summary>
    /// 本地数据库（SQLite，DB\data.db3）
    /// </summary>
    public partial class Db
    {
        private static Db instance;
        private static SQLiteConnection connection;

        /// <summary>
        /// 数据库密码（这里的 SQLite 不支持加密，为空）
        /// </summary>
        public static string Password { get; } = "";

        /// <summary>
        /// 数据库文件路径，注册表的 DBPath 值可以覆盖默认路径
        /// </summary>
        public static string FilePath
        {
            get
            {
                try
                {
                    string path = RegistryHelper.GetRegistry()?.GetRegistryData(Consts.Default.RootName, Consts.Default.DBKeyName);
                    if (!string.IsNullOrEmpty(path))
                    {
                        return path;
                    }
                }
                catch (Exception)
                {
                }
                return Consts.Public.DBFilePath;
            }
        }

        public static Db GetDb()
        {
            if (instance == null)
            {
                instance = new Db();
            }
            return instance;
        }

        /// <summary>
        /// 获取打开的数据库连接
        /// </summary>
        public static SQLiteConnection GetConnection()
        {
            if (connection == null || connection.State != ConnectionState.Open)
            {
                string path = FilePath;
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                connection = new SQLiteConnection("Data Source=" + path + (Password.Length > 0 ? "; Password=" + Password : ""));
                connection.Open();
            }
            return connection;
        }

        /// <summary>
        /// 关闭数据库连接（切换数据库文件时使用）
        /// </summary>
        public static void Close()
        {
            connection?.Close();
            connection = null;
        }

        /// <summary>
        /// 创建或升级数据库结构，可重复执行
        /// </summary>
        public static void Upgrade()
        {
            string[] scripts = { Properties.Resources.UpgradeToV5_0_0, Properties.Resources.UpgradeToV5_0_1, Properties.Resources.UpgradeToV5_0_2 };
            int version = Convert.ToInt32(ExecuteScalar("PRAGMA user_version"));
            for (int i = version; i < scripts.Length; i++)
            {
                using (SQLiteTransaction tran = GetConnection().BeginTransaction())
                {
                    ExecuteNonQuery(scripts[i]);
                    ExecuteNonQuery("PRAGMA user_version = " + (i + 1));
                    tran.Commit();
                }
            }
            GetDb().createDefaultAdmin();
        }

        /// <summary>
        /// 首次运行时创建默认管理员 admin，密码为默认密码，首次登录须修改
        /// </summary>
        private void createDefaultAdmin()
        {
            if (Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM users WHERE type = @type", new SQLiteParameter("@type", DB.Const.USER_TYPE_ADMIN))) == 0)
            {
                AddUser(new User
                {
                    Username = DB.Const.USER_TYPE_ADMIN,
                    Fullname = DB.Const.USER_TYPE_ADMIN,
                    RawPassword = DB.Const.DEFAULT_USER_PASSWORD,
                    Position = "",
                    Type = DB.Const.USER_TYPE_ADMIN,
                    Status = DB.Const.USER_STATUS_ACTIVE,
                });
            }
        }

        #region 执行 SQL

        public static int ExecuteNonQuery(string sql, params SQLiteParameter[] ps)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, GetConnection()))
            {
                cmd.Parameters.AddRange(ps);
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql, params SQLiteParameter[] ps)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, GetConnection()))
            {
                cmd.Parameters.AddRange(ps);
                return cmd.ExecuteScalar();
            }
        }

        public static DataTable ExecuteDataTable(string sql, params SQLiteParameter[] ps)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, GetConnection()))
            {
                cmd.Parameters.AddRange(ps);
                DataTable dt = new DataTable();
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
                return dt;
            }
        }

        #endregion

        #region 配置（键值）

        /// <summary>
        /// 保存配置（JSON）
        /// </summary>
        public bool SaveConfig(string key, string json)
        {
            try
            {
                ExecuteNonQuery("INSERT OR REPLACE INTO config (key, value) VALUES (@key, @value)",
                    new SQLiteParameter("@key", key), new SQLiteParameter("@value", json));
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 读取配置（JSON），不存在时返回 null
        /// </summary>
        public string ReadConfig(string key)
        {
            return ExecuteScalar("SELECT value FROM config WHERE key = @key", new SQLiteParameter("@key", key)) as string;
        }

        public static General ReadGeneralConf()
        {
            string json = GetDb().ReadConfig("General");
            return json == null ? new General { DateFormat = Consts.Default.DateType, TimeFormat = Consts.Default.TimeType }
                : JsonConvert.DeserializeObject<General>(json);
        }

        public static bool SaveGeneralConf(General gen)
        {
            return GetDb().SaveConfig("General", JsonConvert.SerializeObject(gen));
        }

        #endregion

        #region 用户

        private static User toUser(DataRow dr)
        {
            return new User
            {
                ID = Convert.ToInt32(dr["id"]),
                Username = dr["username"].ToString(),
                Fullname = dr["fullname"].ToString(),
                Password = dr["password"].ToString(),
                Salt = dr["salt"].ToString(),
                Position = dr["position"].ToString(),
                Type = dr["type"].ToString(),
                Status = dr["status"].ToString(),
                ChangedPwd = Convert.ToBoolean(dr["changed_pwd"]),
                CreatedAt = Convert.ToDateTime(dr["created_at"]),
                ChangePwdTime = Convert.ToDateTime(dr["change_pwd_time"]),
            };
        }

        private static string hashPassword(string password, string salt)
        {
            return EncryptUtil.Md5(password + salt);
        }

        /// <summary>
        /// 按用户名查找用户，不存在时返回 null
        /// </summary>
        public User? GetUser(string username)
        {
            DataTable dt = ExecuteDataTable("SELECT * FROM users WHERE username = @username", new SQLiteParameter("@username", username));
            return dt.Rows.Count == 0 ? (User?)null : toUser(dt.Rows[0]);
        }

        /// <summary>
        /// 添加用户，密码取 RawPassword
        /// </summary>
        public bool AddUser(User u)
        {
            string salt = DB.Public.GenerateRandomPasswords(8);
            DateTime now = DateTime.Now;
            return ExecuteNonQuery("INSERT INTO users (username, fullname, password, salt, position, type, status, changed_pwd, created_at, change_pwd_time) " +
                "VALUES (@username, @fullname, @password, @salt, @position, @type, @status, 0, @now, @now)",
                new SQLiteParameter("@username", u.Username), new SQLiteParameter("@fullname", u.Fullname ?? ""),
                new SQLiteParameter("@password", hashPassword(u.RawPassword, salt)), new SQLiteParameter("@salt", salt),
                new SQLiteParameter("@position", u.Position ?? ""), new SQLiteParameter("@type", u.Type),
                new SQLiteParameter("@status", u.Status ?? DB.Const.USER_STATUS_ACTIVE), new SQLiteParameter("@now", now)) == 1;
        }

        /// <summary>
        /// 校验用户密码
        /// </summary>
        public bool CheckUserPassword(string username, string password)
        {
            User? u = GetUser(username);
            return u.HasValue && u.Value.Password == hashPassword(password, u.Value.Salt);
        }

        #endregion
    }
}
