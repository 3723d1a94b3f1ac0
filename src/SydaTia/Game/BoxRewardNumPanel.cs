/*
 * Places reward text over a world position. On open, the panel reads x, y and z plus a label from
 * its arguments. It projects that point to screen space through the UI camera, converts it into
 * this panel's local space, and anchors the text there.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.UI;


namespace SydaTia.Game
{
    public class BoxRewardNumPanel : AbstractPanel
    { 
        [SerializeField] private Text m_RewardText;
        [SerializeField] private Camera m_camera;
        private Vector2 m_tempV2;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            // World2UI uses this tagged camera, so OnUIInit must run before any open.
            m_camera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
        }
        protected override void OnOpen()
        {
            base.OnOpen();
           

        }
        protected override void OnPanelOpen(params object[] args)
        {
            // Only an empty array is skipped; callers must pass at least four arguments.
            if (args.Length <= 0)
            {
                return;
            }
            Log.e(int.Parse(args[0].ToString())); 
            // args[0] to args[2] are x, y and z, each cast straight, so the boxed values must be ints.
            Vector3 postion = new Vector3((int)args[0], (int)args[1], (int)args[2]);
            World2UI(postion, transform.rectTransform(), m_RewardText.transform.rectTransform());

            m_RewardText.text = args[3].ToString();
        }
        public void World2UI(Vector3 wpos, RectTransform uiParent, RectTransform uiTarget)
        {
            Vector3 viewportPosition = m_camera.WorldToScreenPoint(wpos); 
            m_tempV2.Set(viewportPosition.x, viewportPosition.y); 
            Vector2 localPoint;
            // The same camera is passed here as for the projection.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(uiParent, m_tempV2, m_camera, out localPoint);
            uiTarget.anchoredPosition = localPoint;
        }
    }
}
