/*
 * Keeps a static list of device model entries and matches a reported model value and description
 * against it for the current segment. The list is built on the first read of CustomerParameters,
 * and IsCustomModel reads it only through that property, so it never sees the unfilled field. A
 * match also hands back the entry, so the caller gets its image and description.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroVel.Customized
{
    public class Public
    {
        /// <summary>
        /// Null until CustomerParameters is first read.
        /// </summary>
        private static List<Parameters> _customerParameters;
        public static List<Parameters> CustomerParameters
        {
            get
            {
                // Built on first access rather than when the type loads.
                if (_customerParameters == null)
                    LoadCustomerParameters();
                return _customerParameters;
            }
        }

        private static void LoadCustomerParameters()
        {
            // A model value alone does not identify an entry: 45090 and 22 each appear under both
            // PrivaRo and Belsavia with different descriptions, and within a segment 45090 and
            // 45091 share an image. This is why a lookup also checks the segment and the
            // description.
            _customerParameters = new List<Parameters>() {

                new Parameters(Consts.SegmentType.PrivaRo, 45090, "RC-41", Properties.Resources.RC_41_In),
                new Parameters(Consts.SegmentType.PrivaRo, 45092, "RC-41TE", Properties.Resources.RC_41_Ex),
                new Parameters(Consts.SegmentType.PrivaRo, 45091, "RC-41TH", Properties.Resources.RC_41_In),
                new Parameters(Consts.SegmentType.PrivaRo, 45093, "RC-41THE", Properties.Resources.RC_41_Ex),
                new Parameters(Consts.SegmentType.PrivaRo, 22, "RC-16", Properties.Resources.RC16),
                new Parameters(Consts.SegmentType.Belsavia, 45090, "LogEt 5 T", Properties.Resources.Loget5_In),
                new Parameters(Consts.SegmentType.Belsavia, 45092, "LogEt 5 TE", Properties.Resources.Loget5_Ex),
                new Parameters(Consts.SegmentType.Belsavia, 45091, "LogEt 5 TH", Properties.Resources.Loget5_In),
                new Parameters(Consts.SegmentType.Belsavia, 45093, "LogEt 5 THE", Properties.Resources.Loget5_Ex),
                new Parameters(Consts.SegmentType.Belsavia, 16392, "LogEt 8", Properties.Resources.Loget8_In),
                new Parameters(Consts.SegmentType.Belsavia, 16904, "LogEt 8 TH", Properties.Resources.Loget8_In),
                new Parameters(Consts.SegmentType.Belsavia, 16648, "LogEt 8 TE", Properties.Resources.Loget8_Ex),
                new Parameters(Consts.SegmentType.Belsavia, 17672, "LogEt 8 THE", Properties.Resources.Loget8_Ex),
                new Parameters(Consts.SegmentType.Belsavia, 17928, "LogEt 8 UTE", Properties.Resources.Loget8_Ex),
                new Parameters(Consts.SegmentType.Belsavia, 17416, "LogEt 8 PTE", Properties.Resources.Loget8_Ex),
                new Parameters(Consts.SegmentType.Belsavia, 13064, "LogEt 8 BLE", Properties.Resources.Loget8_In),
                new Parameters(Consts.SegmentType.Belsavia, 22, "Food Log 2", Properties.Resources.FoodLog2)
            };
        }

        public static bool IsCustomModel(int modelValue, string modelDesc, out Parameters parameters)
        {
            // Spaces are removed from both descriptions before an exact, case-sensitive compare,
            // so a reported "LogEt5TE" with value 45092 matches the "LogEt 5 TE" entry when
            // Consts.Segment.Type is Belsavia. The first matching entry wins, and modelDesc must
            // not be null.
            parameters = CustomerParameters.FirstOrDefault(s => s.SegmentType == Consts.Segment.Type && s.ModelValue == modelValue && s.ModelDesc.Replace(" ", "") == modelDesc.Replace(" ", ""));
            return parameters != null;
        }
    }
}
