/*
 * Supplies the game's controller to the Main base class.
 */
using StickCricket.View;
using UnityEngine;

namespace StickCricket.View.Core
{
    using PriveZa.Core;

    class StickCricketMain: Main
    {
        protected override MainController Controller
        { 
            get 
            { 
                // Each read of Controller builds a new instance.
                return new StickCricketGameController();
            }
        }
    }
}
