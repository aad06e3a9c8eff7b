/*
 * Empty abstract root type for domain items, holding no state.
 */
namespace ValbeMex.Domain {
    public abstract class BaseItem {
        protected BaseItem() {
        }
    }
}
