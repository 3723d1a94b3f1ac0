/*
 * Runs the assigned Function every frame while it is non-null; Awake stores the most recently
 * awakened instance in the static Instance.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class FunctionDelegate : MonoBehaviour
    {
        public static FunctionDelegate Instance;
        public function Function;
        private void Awake()
        {
            Instance = this;
        }
        private void Update()
        {
            if(Function != null)
            {
                Function();
            }
        }
    }
}
