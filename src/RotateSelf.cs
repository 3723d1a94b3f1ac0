/*
 * Spins the object a full turn about local z every half second, endlessly, from StartRotate until
 * EndRotate kills its transform's tweens.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;

public class RotateSelf : MonoBehaviour {

    private Tweener m_Anim;

    public void StartRotate()
    {
        if(m_Anim == null)
            m_Anim = transform.DOLocalRotate(new Vector3(0, 0, 360), 0.5f, RotateMode.FastBeyond360).SetLoops(-1);
    }

    public void EndRotate()
    {
        if (m_Anim != null)
        {
            transform.DOKill();
            m_Anim = null;
        }
    }
}
