/*
 * Screen controller for one enum of screen types. Every value of T is passed to the base as an int
 * screen ID, together with the global section controller and the screen factory, and the
 * controller registers as a dependant of its section. LoadAllScreens runs a coroutine that loads
 * each mapped screen in turn and logs each key.
 */
using System.Collections;
using StickCricket.Logic.Sections;
using PriveZa.Screens.Controller;
using StickCricket.Logic.Core;
using Tech.Flow;
using System;
using Tech.General;

namespace StickCricket.Logic.Screens
{
    public class StickCricketScreenController<T> : ScreenController where T : struct, IConvertible
    {
        public StickCricketScreenController(IScreenFactory screenFactory, Section section)
            : base(Globals.SectionController, getTypeIDs<T>(), screenFactory)
        {
            section.AddDependant(this);
        }

        public Transient LoadAllScreens()
        {
            return NewCoroutine(loadAllScreensExcptLoading);
        }

        IEnumerator loadAllScreensExcptLoading()
        {
            foreach (System.Collections.Generic.KeyValuePair<int, IScreenPresenter> kvp in ScreenMap)
            {
                Log.Info ("Load Screen: " + kvp.Key, true);
                yield return kvp.Value.LoadAsync();
            }
        }

        /// <summary>
        /// Reads typeof(T), the class parameter, which is the same type callers pass as TScreen.
        /// For an enum {A = 0, B = 2}, the result is [0, 2]. The unboxing (int) cast throws
        /// InvalidCastException unless the enum's underlying type is int.
        /// </summary>
        private static int[] getTypeIDs<TScreen>() where TScreen : struct, IConvertible
        {
            Type type = typeof(T);

            Array enumValues = Enum.GetValues(type);
            int[] typeIDs = new int[enumValues.Length];

            int index = 0;
            foreach(object enumValue in enumValues)
            {
                typeIDs[index] = (int)enumValue;
                index++;
            }

            return typeIDs;
        }
    }
}
