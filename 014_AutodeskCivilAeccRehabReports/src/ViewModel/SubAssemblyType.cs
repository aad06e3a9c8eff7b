/*
 * Classifies a Civil 3D subassembly as one of six overlay rehab kinds, or as not rehab, from the
 * assembly file and class name of its geometry generator. The constructor stores both names, keeps
 * a lowercased file name, and computes the type once. Type and IsRehab then only read that stored
 * result.
 */
using System;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using System.IO;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class SubAssemblyType
    {
        private string _macroOrClassName;
        private string _projectOrAssemblyName;
        private string _dotNetFileName;
        private SubAssemblyTypeEnum _type;
        public SubAssemblyTypeEnum Type
        {
            get
            {
                return _type;
            }
        }
        public SubAssemblyType(Subassembly subassembly)
        {
            _macroOrClassName = subassembly.GeometryGenerator.MacroOrClassName;
            _projectOrAssemblyName = subassembly.GeometryGenerator.ProjectOrAssemblyName;
            // Only the file name is kept, lowercased, so the later dll check ignores the folder
            // and letter case; "C:\X\C3DStockSubassemblies.dll" becomes
            // "c3dstocksubassemblies.dll".
            _dotNetFileName = Path.GetFileName(_projectOrAssemblyName).ToLower();

            CalculateType();
        }

        public bool IsRehab
        {
            get
            {
                // Any of the six overlay values counts as rehab.
                return _type != SubAssemblyTypeEnum.NotRehab;
            }
        }

        private void CalculateType ()
        {
            // NotRehab remains when the assembly is another dll, a name is empty, or the class
            // name matches no case exactly, including in letter case.
            _type = SubAssemblyTypeEnum.NotRehab;
            if(!String.IsNullOrEmpty(_dotNetFileName) && _dotNetFileName == "c3dstocksubassemblies.dll" && !String.IsNullOrEmpty(_macroOrClassName)){
                switch (_macroOrClassName) {
                    case "Subassembly.Overlay_Level_1Lane_1Side":
                        _type = SubAssemblyTypeEnum.RehabLevel;
                        break;
                    case "Subassembly.Overlay_Mill_Level_1Lane_1Side":
                        _type = SubAssemblyTypeEnum.RehabLevelAndMill;
                        break;
                    case "Subassembly.Overlay_Mill_1Lane_1Side":
                        _type = SubAssemblyTypeEnum.RehabMill;
                        break;
                    case "Subassembly.Overlay_Mill_Crown":
                        _type = SubAssemblyTypeEnum.RehabMillCrown;
                        break;
                    case "Subassembly.Overlay_Mill_Level_Crown":
                        _type = SubAssemblyTypeEnum.RehabLevelAndMillCrown;
                        break;
                    case "Subassembly.Overlay_Level_Crown":
                        _type = SubAssemblyTypeEnum.RehabLevelCrown;
                        break;
                }
            }
        }
    }
}
