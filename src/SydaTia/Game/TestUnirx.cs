/*
 * Declares an observable field, a key-event delegate and event, a print callback, a key-code array
 * and a timer field. No members here use them.
 */
using Ixberex;
using System;
using UnityEngine;
using UniRx;
using DG.Tweening;
using Random = UnityEngine.Random;

namespace SydaTia.Game
{
    public class TestUniRx : MonoBehaviour
    {
        IObservable<long> m_Observable;

        private event KeyEvent keyEvent;

        private delegate bool KeyEvent(KeyCode key);

        private delegate void PrintFunc(long args);

        private PrintFunc printFunc;

        private Array keycodeArray;

        private float timeSinceStart;
    }
}
