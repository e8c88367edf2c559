/*
 * Holds one account's fields and answers role, status, password-age and permission questions about
 * it. Permission checks call Db for the permissions of the account's type.
 */
using LanroVel.Consts;
using System;
using System.Collections.Generic;

namespace LanroVel.Models {
  public struct User {
    public int ID {
      get; set;
    }
    public string Username {
      get; set;
    }
    public string Fullname {
      get; set;
    }
    public string RawPassword {
      get; set;
    }
    public string Password {
      get; set;
    }
    public string Salt {
      get; set;
    }
    public string Position {
      get; set;
    }
    public string Type {
      get; set;
    }
    public string Status {
      get; set;
    }
    public bool ChangedPwd {
      get; set;
    }
    public DateTime CreatedAt {
      get; set;
    }
    public DateTime ChangePwdTime {
      get; set;
    }

    /// <summary>
    /// Everyone passes when the FDA module is off, and admins always pass. Otherwise Type is mapped
    /// to a type id and the permission is looked up by key in the database dictionary; the
    /// dictionary's values are not used.
    /// </summary>
    public bool HasPermission(string perm) {
      if (!Public.EnableFDAModule || IsAdmin()) {
        return true;
      }

      Db db = Db.GetDb();
      int user_type_id = GetUserTypeID();
      Dictionary<string, string> permissions = db.GetUserTypePermissions(user_type_id);

      // Is has the permission
      return permissions.ContainsKey(perm);
    }

    public bool IsAdmin() {
      return Type == "admin";
    }

    public bool CanLogin() {
      // Admins may log in whatever their Status.
      return IsAdmin() || Status == "active";
    }

    public bool CanSignData() {
      return HasPermission(Permissions.SIGN_DATA.ToString());
    }

    public bool PwdExpired() {
      // Expired only when strictly more days than PasswordExpires have passed since the last
      // change.
      return (DateTime.Now - ChangePwdTime).TotalDays > Default.SecurityPolicy.PasswordExpires;
    }

    public bool PwdWillExpire() {
      var diffTime = DateTime.Now - ChangePwdTime;
      // Warns three days early. With PasswordExpires at 90, 87.5 elapsed days gives 90.5 > 90, so
      // the result is true.
      bool isAboutToExpire = ((diffTime.TotalDays + 3) > Default.SecurityPolicy.PasswordExpires);

      return isAboutToExpire;
    }

    public int PwdWillExpireDays() {
      var diffTime = DateTime.Now - ChangePwdTime;
      // Elapsed days are truncated, so 90 minus 87.9 elapsed gives 3. The result turns negative
      // once the password has expired.
      var daysToExpire = Default.SecurityPolicy.PasswordExpires - (int)diffTime.TotalDays;

      return daysToExpire;
    }

    public string ConcatName() {
      return String.Format("{0}({1})", Username, Fullname);
    }

    public List<UserLog> RecentLogs(Parameters p) {
      List<UserLog> logs = Db.GetDb().GetUserLogs(Username, p.ParameterId, p);

      return logs;
    }

    public bool IsLock() {
      return Status == "lock";
    }

    /// <summary>
    /// Maps admin to 2 and supervisor to 1; user and any unrecognised type map to 0.
    /// </summary>
    private int GetUserTypeID() {
      if (Type == "admin") {
        return 2;
      } else if (Type == "supervisor") {
        return 1;
      } else if (Type == "user") {
        return 0;
      } else {
        return 0;
      }
    }
  }
}
