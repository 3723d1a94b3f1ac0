/*
 * A contract for a banner that reports its size in pixels as a Vector2.
 */
using UnityEngine;

namespace Ixberex
{
    public interface IBannerHandler
    {
        Vector2 GetBannerSizeInPixel();
    }
}
