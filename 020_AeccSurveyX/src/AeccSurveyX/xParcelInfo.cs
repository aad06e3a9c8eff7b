using System.Collections;
using System.Collections.Generic;

namespace AeccSurveyX
{
    /// <summary>
    /// One user-defined property of a parcel: its name, value, type (field type) and description.
    /// </summary>
    public struct xUserDefinedProperty
    {
        public string Name;
        public string Value;
        public string Type;
        public string Description;
    }

    /// <summary>
    /// A parcel's fixed properties and its user-defined properties, as the parcel properties
    /// palette lists and edits them (SurveyPoint keeps its user-defined properties the same way).
    /// </summary>
    public class xParcelInfo
    {
        /// <summary>The fixed properties, as text.</summary>
        public class ParcelProperties
        {
            public string Name = "";
            public string Number = "";
            public string Description = "";
            public string Area = "";
            public string Perimeter = "";
            public string Site = "";
            public string Style = "";
            public string AreaLabelStyle = "";
        }

        /// <summary>The user-defined properties in the order they were read.</summary>
        public class UDPCollection
        {
            public ArrayList Items = new ArrayList();
        }

        public ParcelProperties Properties = new ParcelProperties();
        public UDPCollection UDPs = new UDPCollection();

        public IEnumerable<xUserDefinedProperty> getUDPs()
        {
            foreach (xUserDefinedProperty udp in UDPs.Items)
                yield return udp;
        }

        public string[] getUDP_Names()
        {
            string[] names = new string[UDPs.Items.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = ((xUserDefinedProperty)UDPs.Items[i]).Name;
            return names;
        }

        public string[] getUDP_Descriptions()
        {
            string[] descriptions = new string[UDPs.Items.Count];
            for (int i = 0; i < descriptions.Length; i++)
                descriptions[i] = ((xUserDefinedProperty)UDPs.Items[i]).Description;
            return descriptions;
        }

        /// <summary>Adds a user-defined property as read from the parcel (its classification given).</summary>
        public void setUDP(string sClassName, string sName, string sType, string sValue, string sDescription)
        {
            xUserDefinedProperty udp = new xUserDefinedProperty();
            udp.Name = sName;
            udp.Value = sValue;
            udp.Type = sType;
            udp.Description = sDescription;
            UDPs.Items.Add(udp);
        }

        /// <summary>Sets the value of the user-defined property of that name, adding it when missing.</summary>
        public void setUDP(string sName, string sValue)
        {
            for (int i = 0; i < UDPs.Items.Count; i++)
            {
                xUserDefinedProperty udp = (xUserDefinedProperty)UDPs.Items[i];
                if (udp.Name == sName)
                {
                    udp.Value = sValue;
                    UDPs.Items[i] = udp;
                    return;
                }
            }
            setUDP("", sName, "", sValue, "");
        }
    }
}
