/*
 * Applovin banner handler whose only addition, the pixel size query, always returns a zero vector.
 */
using UnityEngine;
namespace Ixberex
{
	/// <summary>
	/// Applovin的横幅广告处理器
	/// </summary>
    public class ApplovinBannerHandler : AdBannerHandler , IBannerHandler
    {
        public ApplovinBannerHandler()
        {

        }
        public Vector2 GetBannerSizeInPixel()
        {
            return Vector2.zero;
        }
    }
}
