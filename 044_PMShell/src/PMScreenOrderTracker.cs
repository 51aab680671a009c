/*
 * Orders Caliburn.Micro screens by giving each a signed rank and sorting copies of screen lists by
 * it. PutAtBeginningOfList hands out rising positive ranks and PutAtEndOfList hands out falling
 * negative ones. GetSortedList puts higher ranks first, so the latest screen sent to the front
 * leads and the latest sent to the end trails the other ranked screens. Screens never ranked, or
 * removed, sort after every ranked one.
 */
using System.Collections.Generic;
using Caliburn.Micro;

namespace PMShell
{
    internal class PMScreenOrderTracker
    {
        Dictionary<IScreen, long> _screenRanks;
        long _forwardCounter;
        long _backwardCounter;

        public PMScreenOrderTracker()
        {
            _screenRanks = new Dictionary<IScreen, long>();
            _forwardCounter = 1L;
            _backwardCounter = -1L;
        }

        public void PutAtBeginningOfList(IScreen screen)
        {
            if (_screenRanks.ContainsKey(screen))
                _screenRanks[screen] = _forwardCounter;
            else
                _screenRanks.Add(screen, _forwardCounter);
            _forwardCounter++;
        }

        public void RemoveThisScreen(IScreen screen)
        {
            if (_screenRanks.ContainsKey(screen))
                _screenRanks.Remove(screen);
        }

        public List<IScreen> GetSortedList(IList<IScreen> unsortedList)
        {
            // Sorts a copy and leaves the caller's list untouched. List.Sort is not stable, so
            // unranked screens may not keep their original relative order.
            List<IScreen> sortedList = new List<IScreen>(unsortedList);
            sortedList.Sort(CompareScreens);
            return sortedList;
        }

        /// <summary>
        /// Example: A and B put at the beginning get ranks 1 and 2, and C put at the end gets -1.
        /// Sorting [A, C, D, B] with D unranked gives [B, A, C, D].
        /// </summary>
        private int CompareScreens(IScreen x, IScreen y)
        {
            if (_screenRanks.ContainsKey(x))
            {
                if (_screenRanks.ContainsKey(y))
                {
                    return (int)(_screenRanks[y] - _screenRanks[x]);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (_screenRanks.ContainsKey(y))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        public void Clear()
        {
            _screenRanks.Clear();
            _forwardCounter = 1L;
            _backwardCounter = -1L;
        }

        public void PutAtEndOfList(IScreen screen)
        {
            if (_screenRanks.ContainsKey(screen))
                _screenRanks[screen] = _backwardCounter;
            else
                _screenRanks.Add(screen, _backwardCounter);
            _backwardCounter--;
        }
    }
}
