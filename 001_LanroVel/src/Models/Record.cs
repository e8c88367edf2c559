/*
 * One logged reading: a timestamp, temperature and humidity, integer mark, pause and stop values,
 * plus illumination and vibration kept as strings.
 */
using System;


namespace LanroVel.Models
{
    [Serializable]
    public class Record
    {
        public DateTime Time { get; set; }

        public float Temp { get; set; }

        public float Hum { get; set; }

        public int Mark { get; set; }

        public int Pause { get; set; }

        public int Stop { get; set; }

        public string Illumination { get; set; }
        public string Vibration { get; set; }
    }
}
