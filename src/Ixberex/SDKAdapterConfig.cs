using System;

namespace Ixberex
{
    /// <summary>
    /// The settings of one ad network; names the adapter class that uses them.
    /// </summary>
    [Serializable]
    public abstract class SDKAdapterConfig
    {
        public abstract string adapterClassName { get; }
    }
}
