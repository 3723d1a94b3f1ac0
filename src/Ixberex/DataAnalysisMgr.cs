namespace Ixberex
{
    /// <summary>
    /// Logs the game's analytics events; no analytics service is joined.
    /// </summary>
    public class DataAnalysisMgr : TMonoSingleton<DataAnalysisMgr>
    {
        public void CustomEvent(string eventId, string label)
        {
            Log.i(string.Format("CustomEvent {0}: {1}", eventId, label));
        }
    }
}
