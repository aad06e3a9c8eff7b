using System;

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// What the manifest of a part content package tells of the part
    /// </summary>
    public class PartInformation
    {
        public Guid BlockGuid { get; set; }
        public Guid PartGuid { get; set; }
        public string FamilyName { get; set; }
        public string FileName { get; set; }
        public string Material { get; set; }
        public string PartType { get; set; }
        public string Units { get; set; }
        public string Description { get; set; }
        public string PressureClass { get; set; }
        public string Standard { get; set; }
    }
}
