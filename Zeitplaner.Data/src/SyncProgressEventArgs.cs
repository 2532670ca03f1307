/*
 * Carries the progress of a sync run: the item being handled and its position out of a total.
 */
using System;

namespace Zeitplaner.Data {
    public class SyncProgressEventArgs : EventArgs {
        /// <summary>
        /// Values are stored unchecked, for example ("Meeting", 3, 10) for the third of ten items.
        /// </summary>
        public SyncProgressEventArgs(string itemName, int currentItem, int maxItems) {
            ItemName = itemName;
            CurrentItem = currentItem;
            MaxItems = maxItems;
        }

        string _itemName;
        public string ItemName {
            get { return _itemName; }
            set { _itemName = value; }
        }

        int _currentItem;
        public int CurrentItem {
            get { return _currentItem; }
            set { _currentItem = value; }
        }

        int _maxItems;
        public int MaxItems {
            get { return _maxItems; }
            set { _maxItems = value; }
        }

    }
}
