/*
 * Maps a layout type string to an LlProject value. It accepts the short forms lbl, crd and lst, or
 * the full words label, card and list, in any case, and falls back to Label for anything else.
 */
using combit.Reporting;

namespace SmartLabel.Common.Utilities
{
    public class Utilities
    {
        /// <summary>
        /// For example, LST gives List and report gives Label, while a null string throws on
        /// ToLower.
        /// </summary>
        public static LlProject GetLayoutType(string layoutTypeString)
        {
            LlProject layoutType = LlProject.None;
            switch (layoutTypeString.ToLower())
            {
                case "lbl":
                    layoutType = LlProject.Label;
                    break;
                case "crd":
                    layoutType = LlProject.Card;
                    break;
                case "lst":
                    layoutType = LlProject.List;
                    break;
            }

            if (layoutType == LlProject.None)
            {
                switch (layoutTypeString.ToLower())
                {
                    case "label":
                        layoutType = LlProject.Label;
                        break;
                    case "card":
                        layoutType = LlProject.Card;
                        break;
                    case "list":
                        layoutType = LlProject.List;
                        break;
                    default:
                        layoutType = LlProject.Label;
                        break;
                }
            }
            return layoutType;
        }
    }
}
