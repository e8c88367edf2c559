/*
 * Property bag for one advertisement; GetAdvertise fills it from the result member of the server
 * reply.
 */
namespace LanroVel.icold.Vo
{
    public class AdvertiseVo
    {
        public long ID { get; set; }
        public string Title { get; set; }
        public string ImageAppName { get; set; }
        public string ImageDeskName { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public string DeskUrl { get; set; }
    }
}
