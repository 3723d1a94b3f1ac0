/*
 * Keeps one static instance of T per type, shared by every handler of that T: the constructor
 * loads or creates it, then schedules OnAutoSave, which calls Save only while the recorder is
 * dirty.
 */
using System.IO;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Loads T from its file in the persistent data folder, or makes it new; then writes it back
    /// each second in which its recorder is dirty.
    /// </summary>
    public class DataClassHandler<T> where T : IDataClass, new()
    {
        private static T s_Data;
        private readonly DataDirtyRecorder m_Recorder;

        public static T data
        {
            get { return s_Data; }
        }

        private static string filePath
        {
            // For T = GameData this is GameData.json in the persistent data folder.
            get { return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json"); }
        }

        protected DataClassHandler(DataDirtyRecorder recorder)
        {
            m_Recorder = recorder;
            if (File.Exists(filePath))
            {
                s_Data = JsonUtility.FromJson<T>(File.ReadAllText(filePath));
                // Loaded data matches the file, so it starts clean.
                m_Recorder.isDirty = false;
                s_Data.OnDataLoadFinish();
            }
            else
            {
                s_Data = new T();
                s_Data.InitWithEmptyData();
            }
            TMonoSingleton<Timer>.S.Post2Really(OnAutoSave, 1, -1);
        }

        private void OnAutoSave(int count)
        {
            if (m_Recorder.isDirty)
            {
                Save();
            }
        }

        public void Save()
        {
            // Cleared before writing, so a write that throws is not retried until the data is
            // marked dirty again.
            m_Recorder.isDirty = false;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(filePath, JsonUtility.ToJson(s_Data));
        }
    }
}
