/*
 * Abstract string-keyed dictionary of domain items that also keeps a separate list, pItems, which
 * getItems replaces with a new empty list.
 */
namespace ValbeMex.Domain {
    using System.Collections.Generic;

    public abstract class BaseItemCol : Dictionary<string, BaseItem> {
        // ReSharper disable once InconsistentNaming
        public List<BaseItem> pItems { get; set; }

        // Constructor
        public BaseItemCol() {
        }

        protected virtual void getItems() {
            this.pItems = new List<BaseItem>();
        }
    }
}
