using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;

namespace ValbeMex.UI
{
    public partial class Main
    {
        public partial class PromptObject<OPTIONS, RESULT> where OPTIONS : PromptOptions
        {
            /// <summary>
            /// Keeps the options and the result; each keyword is its global, local and display name,
            /// added to the options in the order given.
            /// </summary>
            public PromptObject(OPTIONS promptOptions, List<string[]> keywords, RESULT promptResult)
            {
                options = promptOptions;
                foreach (string[] keyword in keywords)
                {
                    options.Keywords.Add(keyword[0], keyword[1], keyword[2]);
                }
                result = promptResult;
            }
        }
    }
}
