namespace Ixberex
{
    /// <summary>
    /// Saved data. Marking it dirty tells its recorder that it needs saving.
    /// </summary>
    public abstract class IDataClass
    {
        private DataDirtyRecorder m_DirtyRecorder;

        public virtual void InitWithEmptyData()
        {
        }

        public virtual void OnDataLoadFinish()
        {
        }

        public virtual void SetDirtyRecorder(DataDirtyRecorder recorder)
        {
            m_DirtyRecorder = recorder;
        }

        public virtual void SetDataDirty()
        {
            if (m_DirtyRecorder == null)
            {
                Log.w(GetType().Name + " has no dirty recorder");
                return;
            }
            m_DirtyRecorder.isDirty = true;
        }
    }
}
