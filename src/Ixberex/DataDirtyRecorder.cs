/*
 * Holds the dirty flag that IDataClass.SetDataDirty sets to true.
 */
namespace Ixberex
{
    public class DataDirtyRecorder
    {
        public bool isDirty { get; set; }
    }
}
