/*
 * Wraps a native AutoCam.ViewCubeParameters pointer handed out by a ViewCube, keeps that cube as
 * its parent, frees nothing, and defines location and size choices as enums.
 */
using VCP=AutoCam.ViewCubeParameters;

namespace AutoCamLink
{
    public class ViewCubeParameters
    {
        private ViewCube _mpParent;
        private unsafe VCP *_rNative;

        public enum eLocation_t
        {
            TopRight,
            BottomRight,
            TopLeft,
            BottomLeft
        }
        public enum eSize_t
        {
            Automatic,
            Tiny,
            Small,
            Normal,
            Large
        }
        internal unsafe ViewCubeParameters(ViewCube mpParent, VCP* rNative)
        {
            _mpParent = mpParent;
            _rNative = rNative;
        }
    }
}
