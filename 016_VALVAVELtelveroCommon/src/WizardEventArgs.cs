/*
 * Event data for moving between tab-indexed pages: WizardEventArgs carries the current and
 * requested index, with AllowPageChange and NewTabIndex writable so handlers can change them,
 * while PageChangedEventArgs carries only one tab index.
 */
using System;

namespace VALVAVEL.telvero.Common
{
    public class WizardEventArgs : EventArgs
    {
        private int currentTabIndex;
        private int newTabIndex;
        /// <summary>
        /// Starts true, so AllowPageChange reads true unless some handler sets it to false.
        /// </summary>
        private bool allowChange = true;

        public WizardEventArgs(int CurrentTabIndex, int NewTabIndex)
        {
            currentTabIndex = CurrentTabIndex;
            newTabIndex = NewTabIndex;
        }

        public bool AllowPageChange
        {
            get { return allowChange; }
            set { allowChange = value; }
        }

        public int CurrentTabIndex
        {
            get { return currentTabIndex; }
        }

        public int NewTabIndex
        {
            set { newTabIndex = value; }
            get { return newTabIndex; }
        }
    }

    public class PageChangedEventArgs : EventArgs
    {
        private int tabIndex;

        public PageChangedEventArgs(int TabIndex)
        {
            tabIndex = TabIndex;
        }

        public int TabIndex
        {
            get { return tabIndex; }
        }
    }
}
