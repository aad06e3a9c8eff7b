namespace AeccSetFeatureElevCorridor.Domain
{
    /// <summary>
    /// Summary description for BaseItem.
    /// </summary>
    public class BaseItem
    {
        /// <summary>
        /// The name of this instance.
        /// </summary>
        public string pName { get; set; }

        /// <summary>
        /// The description of this instance.
        /// </summary>
        public string pDescription { get; set; }

        /// <summary>
        /// A value indicating whether this instance is visiable.
        /// </summary>
        public bool pIsVisible { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseItem"/> class.
        /// </summary>
        public BaseItem() { }
    }
}
