using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A cell of a list view.
    /// </summary>
    public abstract class IUListItemView : MonoBehaviour
    {
    }
}
