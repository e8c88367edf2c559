using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using LanroVel.Models;

namespace LanroVel
{
    /// <summary>
    /// FDA 21 CFR Part 11：用户、权限、签注、电子签名和审计日志
    /// </summary>
    public partial class Db
    {
        #region 用户

        /// <summary>
        /// 所有用户
        /// </summary>
        public List<User> GetUsers()
        {
            List<User> users = new List<User>();
            foreach (DataRow dr in ExecuteDataTable("SELECT * FROM users ORDER BY id").Rows)
            {
                users.Add(toUser(dr));
            }
            return users;
        }

        /// <summary>
        /// 修改用户的真实姓名、职位和类型
        /// </summary>
        public bool UpdateUser(User u)
        {
            return ExecuteNonQuery("UPDATE users SET fullname = @fullname, position = @position, type = @type WHERE username = @username",
                new SQLiteParameter("@fullname", u.Fullname ?? ""), new SQLiteParameter("@position", u.Position ?? ""),
                new SQLiteParameter("@type", u.Type), new SQLiteParameter("@username", u.Username)) == 1;
        }

        /// <summary>
        /// 锁定或解锁用户（DB.Const.USER_STATUS_*）
        /// </summary>
        public bool SetUserStatus(string username, string status)
        {
            return ExecuteNonQuery("UPDATE users SET status = @status WHERE username = @username",
                new SQLiteParameter("@status", status), new SQLiteParameter("@username", username)) == 1;
        }

        /// <summary>
        /// 用户自己修改密码，密码有效期从现在开始计算
        /// </summary>
        public bool ChangeUserPassword(string username, string password)
        {
            return setUserPassword(username, password, true);
        }

        /// <summary>
        /// 管理员重置密码，用户下次登录时必须修改
        /// </summary>
        public bool ResetUserPassword(string username, string password)
        {
            return setUserPassword(username, password, false);
        }

        private bool setUserPassword(string username, string password, bool changedPwd)
        {
            string salt = DB.Public.GenerateRandomPasswords(8);
            return ExecuteNonQuery("UPDATE users SET password = @password, salt = @salt, changed_pwd = @changed, change_pwd_time = @now WHERE username = @username",
                new SQLiteParameter("@password", hashPassword(password, salt)), new SQLiteParameter("@salt", salt),
                new SQLiteParameter("@changed", changedPwd), new SQLiteParameter("@now", DateTime.Now),
                new SQLiteParameter("@username", username)) == 1;
        }

        #endregion

        #region 权限

        /// <summary>
        /// 用户类型（DB.Const.USER_ID_*）拥有的权限，键为 Permissions 的名称
        /// </summary>
        public Dictionary<string, string> GetUserTypePermissions(int userTypeId)
        {
            Dictionary<string, string> permissions = new Dictionary<string, string>();
            foreach (DataRow dr in ExecuteDataTable("SELECT permission FROM permissions WHERE user_type_id = @id", new SQLiteParameter("@id", userTypeId)).Rows)
            {
                string p = dr["permission"].ToString();
                permissions[p] = p;
            }
            return permissions;
        }

        /// <summary>
        /// 设置用户类型的权限（替换原有的权限）
        /// </summary>
        public bool SaveUserTypePermissions(int userTypeId, IEnumerable<string> permissions)
        {
            try
            {
                using (SQLiteTransaction tran = GetConnection().BeginTransaction())
                {
                    ExecuteNonQuery("DELETE FROM permissions WHERE user_type_id = @id", new SQLiteParameter("@id", userTypeId));
                    foreach (string p in permissions)
                    {
                        ExecuteNonQuery("INSERT INTO permissions (user_type_id, permission) VALUES (@id, @p)",
                            new SQLiteParameter("@id", userTypeId), new SQLiteParameter("@p", p));
                    }
                    tran.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        #endregion

        #region 签注

        public List<string> GetMeanings()
        {
            List<string> meanings = new List<string>();
            foreach (DataRow dr in ExecuteDataTable("SELECT name FROM meanings ORDER BY id").Rows)
            {
                meanings.Add(dr["name"].ToString());
            }
            return meanings;
        }

        /// <summary>
        /// 添加签注，已存在时返回 false
        /// </summary>
        public bool AddMeaning(string name)
        {
            return ExecuteNonQuery("INSERT OR IGNORE INTO meanings (name) VALUES (@name)", new SQLiteParameter("@name", name)) == 1;
        }

        /// <summary>
        /// 修改签注，新名称已存在时返回 false
        /// </summary>
        public bool UpdateMeaning(string oldName, string newName)
        {
            return ExecuteNonQuery("UPDATE OR IGNORE meanings SET name = @new WHERE name = @old",
                new SQLiteParameter("@new", newName), new SQLiteParameter("@old", oldName)) == 1;
        }

        public bool DeleteMeaning(string name)
        {
            return ExecuteNonQuery("DELETE FROM meanings WHERE name = @name", new SQLiteParameter("@name", name)) == 1;
        }

        #endregion

        #region 电子签名

        /// <summary>
        /// 数据是否允许签名
        /// </summary>
        public bool CanParametersSign(int parametersID)
        {
            object o = ExecuteScalar("SELECT can_sign FROM parameters WHERE id = @id", new SQLiteParameter("@id", parametersID));
            return o != null && o != DBNull.Value && Convert.ToBoolean(o);
        }

        /// <summary>
        /// 禁用数据的签名，之后不能再签名
        /// </summary>
        public bool DisableParametersSign(int parametersID)
        {
            bool ok = ExecuteNonQuery("UPDATE parameters SET can_sign = 0 WHERE id = @id", new SQLiteParameter("@id", parametersID)) == 1;
            if (ok)
            {
                logger.Info(Actions.SIGN_DATA, T._("禁用数据的签名"), parametersID);
            }
            return ok;
        }

        /// <summary>
        /// 记录一个电子签名，并标记记录列表中的数据已签名
        /// </summary>
        public bool AddSignInfo(int parametersID, User u, string meaning)
        {
            try
            {
                using (SQLiteTransaction tran = GetConnection().BeginTransaction())
                {
                    ExecuteNonQuery("INSERT INTO sign_infos (parameters_id, username, fullname, meaning, time) VALUES (@id, @username, @fullname, @meaning, @now)",
                        new SQLiteParameter("@id", parametersID), new SQLiteParameter("@username", u.Username),
                        new SQLiteParameter("@fullname", u.Fullname ?? ""), new SQLiteParameter("@meaning", meaning),
                        new SQLiteParameter("@now", DateTime.Now));
                    ExecuteNonQuery("UPDATE store SET signed = 1, sign_result = @meaning WHERE parameters_id = @id",
                        new SQLiteParameter("@meaning", meaning), new SQLiteParameter("@id", parametersID));
                    tran.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 数据的所有电子签名，按签名时间排序
        /// </summary>
        public List<SignInfo> GetAllSignInfos(int parametersID)
        {
            List<SignInfo> infos = new List<SignInfo>();
            DataTable dt = ExecuteDataTable("SELECT * FROM sign_infos WHERE parameters_id = @id ORDER BY time, id", new SQLiteParameter("@id", parametersID));
            foreach (DataRow dr in dt.Rows)
            {
                infos.Add(new SignInfo
                {
                    Index = infos.Count + 1,
                    Username = dr["username"].ToString(),
                    Fullname = dr["fullname"].ToString(),
                    Meaning = dr["meaning"].ToString(),
                    Time = Convert.ToDateTime(dr["time"]),
                });
            }
            return infos;
        }

        #endregion

        #region 审计日志

        /// <summary>
        /// 数据的审计日志（log 表中该数据编号的操作，所有用户），按时间排序
        /// </summary>
        public List<UserLog> GetUserLogs(string username, int parametersID, Parameters p)
        {
            List<UserLog> logs = new List<UserLog>();
            DataTable dt = ExecuteDataTable("SELECT * FROM log WHERE parametersID = @id ORDER BY time, id", new SQLiteParameter("@id", parametersID));
            foreach (DataRow dr in dt.Rows)
            {
                logs.Add(new UserLog
                {
                    CreatedAt = Convert.ToDateTime(dr["time"]),
                    TimeZone = dr["time_zone"].ToString(),
                    Username = dr["username"].ToString(),
                    Action = dr["action"].ToString(),
                    Details = dr["message"].ToString(),
                });
            }
            return logs;
        }

        #endregion
    }
}
