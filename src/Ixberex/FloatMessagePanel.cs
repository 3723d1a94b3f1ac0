/*
 * A panel that floats a text from one local position to another over one second with DOTween. It
 * closes itself when the vertical move ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class FloatMessagePanel : AbstractPanel
    {
        [SerializeField]
        private Text m_MessageText;

        /// <summary>Shows the text, moves it from start to end, then closes.</summary>
        public void PlayFloatMessage(string content, Vector3 startPos, Vector3 endPos)
        {
            m_MessageText.text = content;
            // Kills tweens still running on the text, so a new message restarts the motion instead
            // of mixing with the old one.
            m_MessageText.transform.DOKill();
            m_MessageText.transform.localPosition = startPos;
            m_MessageText.transform.DOLocalMoveX(endPos.x, 1f);
            m_MessageText.transform.DOLocalMoveY(endPos.y, 1f).OnComplete(CloseSelfPanel);
        }
    }
}
