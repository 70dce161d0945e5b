/*
 * Holds a native parameters pointer together with its parent wheel, which the reference keeps
 * reachable, plus enums and size and speed constants.
 */
using System.Runtime.ExceptionServices;

namespace AutoCamLink
{
    public class SteeringWheelParameters
    {
        unsafe internal SteeringWheelParameters(SteeringWheel mpParent, AutoCam.SteeringWheelParameters* @params)
        {
            this._mpParent = mpParent;
            this._rNative = @params;
        }

        private SteeringWheel _mpParent;

        unsafe private AutoCam.SteeringWheelParameters* _rNative;

        public enum eOpacity_t
        {
            Index25,
            Index50,
            Index75,
            Index100
        }

        public enum eSizeIndex_t
        {
            Small,
            Normal,
            Large,
            Extra
        }

        /// <summary>
        /// Mini sizes double at each step from 32 to 256; large sizes double from 64 to 256 and
        /// have no Extra entry.
        /// </summary>
        public const int SIZE_MINI_SMALL = 32;

        public const int SIZE_MINI_NORMAL = 64;

        public const int SIZE_MINI_LARGE = 128;

        public const int SIZE_MINI_EXTRA = 256;

        public const int SIZE_LARGE_SMALL = 64;

        public const int SIZE_LARGE_NORMAL = 128;

        public const int SIZE_LARGE_LARGE = 256;

        public const double minimumSpeedFactor = 0.1;

        public const double maximumSpeedFactor = 50.0;
    }
}
