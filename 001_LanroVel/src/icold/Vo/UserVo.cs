/*
 * Property bag for a cloud user account. TokenTime is a DateTimeVo, whose ToLocalDateTime gives
 * the token time as a local DateTime.
 */
namespace LanroVel.icold.Vo
{
    public class UserVo
    {
        public string ID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Source { get; set; }
        public int LoginTimes { get; set; }
        public int Role { get; set; }
        public string SupportPhone { get; set; }
        public string Token { get; set; }
        public DateTimeVo TokenTime { get; set; }
    }
}
