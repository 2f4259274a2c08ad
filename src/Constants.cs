using System.Windows.Forms;

using System.IO.Ports;

namespace Xducer_Cal_Sled
{
    /************************************* constants *****************************************/
    static class Constants
    {
        public const int MAX_UNIT_CODES = 39;
        public const int MIN_LINEARITY_CORRECTION_POINTS = 3;
        public const int MAX_LINEARITY_CORRECTION_POINTS = 11;
        public const int MAX_LINEARITY_COEFFICIENTS = 31;
        public const int SIGNIFICANT_FIGURES = 7;
        public const int SIGNIFICANT_FIGURES_9000 = 8;
        public const double MAX_SEGMENT_CHECK_ERROR = 0.003;
        public const double MAX_LINEARITY_ENDPOINT_DISTANCE = 0.05; // cannot correct if one point is this close to an endpoint
        public const double MAX_LINEARITY_CORRECTION = 0.0005;      // cannot correct more than this
        public const double MAX_LINEARITY_CORRECTION_HIGH_PRESSURE = 0.005;      // cannot correct more than this AT HIGH PRESSURE

        public const double dOver = 0.0000001;
    }
    /************************************* constants *****************************************/

    /************************************* enums *********************************************/
    public enum eActiveForm { AF_MAIN, AF_CAL, AF_LINEARIZE }

    /************************************* enums *********************************************/
}
