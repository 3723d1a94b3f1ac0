/*
 * Declares an empty class with no fields, methods or behaviour of its own.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;
using SydaTia.Game;

namespace SydaTia.Game
{
    public class BasicHandler
    {

    }
}
