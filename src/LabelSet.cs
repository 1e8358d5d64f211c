/*
 * Holds one label template: its elements, name, size, quantity and the text elements marked as
 * ordinal prefix and specimen id. Init rebuilds these two marks from the elements' own flags and
 * must run after Elements is filled. getCodeBarData joins the two texts into the barcode content.
 * The setters keep each element's flag in step with the pointer, so only one element holds each
 * mark at a time.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelvaFen
{
    public class LabelSet
    {
        public List<Element> Elements { get; set; } = new List<Element>();

        public string TemplateName { get; set; }

        public double LabelWidth { get; set; }
        public double LabelHeight { get; set; }
        public int LabelQuantity { get; set; }

        /// <summary>
        /// Cached marked elements; they are not filled until Init or a setter runs.
        /// </summary>
        private Element currentOrdinalPrefix = null;
        private Element currentOrdinalSpecimenId = null;

        public void Init()
        {
            // If several elements carry the same flag, the last one in the list wins.
            foreach (Element element in Elements)
            {
                if (element is EL_TextBox == false) continue;
      
                EL_TextBox textbox = (EL_TextBox)element;

                if (textbox.isOrdinalPrefix())
                {
                    currentOrdinalPrefix = element;
                }

                if (textbox.isOrdinalSpecimenId())
                {
                    currentOrdinalSpecimenId = element;
                }
            }
        }

        public LabelSet DeepCopy()
        {
            // MemberwiseClone shares the element list, so it is replaced with copies of each
            // element, and Init then points the marks at those copies. TemplateName must be
            // non-null, because string.Copy rejects null.
            var other = (LabelSet)this.MemberwiseClone();
            other.TemplateName = string.Copy(TemplateName);
            other.Elements = Elements.Select(x => x.ShallowCopy()).ToList();
            other.Init();
            return other;
        }

		internal string getCodeBarData(int optional_ordinal)
		{
            // With neither mark set the barcode shows "NO DATA"; a single mark on its own still
            // gives data.
            if (currentOrdinalPrefix == null && currentOrdinalSpecimenId == null)
                return "NO DATA";
            else
            {
                string prefix = "";
                string specimenid = "";
                if (currentOrdinalPrefix != null)
                {
                    if (currentOrdinalPrefix is EL_TextBox)
                    {
                        EL_TextBox txtbox = (EL_TextBox)currentOrdinalPrefix;
                        prefix = txtbox.getText(optional_ordinal);
                    }
                }
                if (currentOrdinalSpecimenId != null)
                {
                    if (currentOrdinalSpecimenId is EL_TextBox)
                    {
                        EL_TextBox txtbox = (EL_TextBox)currentOrdinalSpecimenId;
                        specimenid = txtbox.getText(optional_ordinal);
                    }
                }
                // Example: prefix text "AB" and specimen text "0042" give "AB0042". Both texts are
                // read for the same ordinal.
                return prefix + specimenid ;
            }
		}

        public void setCurrentOrdinalPrefix(Element textbox)
        {
            // The old holder's flag is cleared before the pointer moves, which keeps a single
            // holder. Passing null only clears the mark, and a non-EL_TextBox element throws when
            // cast.
            if (currentOrdinalPrefix != null)
            {
                ((EL_TextBox)currentOrdinalPrefix).setOrdinalPrefix(false);
            }
            currentOrdinalPrefix = textbox;
            if (currentOrdinalPrefix != null)
            {
                ((EL_TextBox)currentOrdinalPrefix).setOrdinalPrefix(true);
            }
        }

        public void setCurrentOrdinalSpecimenId(Element textbox)
        {
            if (currentOrdinalSpecimenId != null)
            {
                ((EL_TextBox)currentOrdinalSpecimenId).setOrdinalSpecimenId(false);
            }
            currentOrdinalSpecimenId = textbox;
            if (currentOrdinalSpecimenId != null)
            {
                ((EL_TextBox)currentOrdinalSpecimenId).setOrdinalSpecimenId(true);
            }
        }

        public void clearPrefixSpecimenForThisObject(Element textbox)
        {
            // Both checks run, so an element holding both marks loses both.
            if (currentOrdinalSpecimenId == textbox) setCurrentOrdinalSpecimenId(null);
            if (currentOrdinalPrefix == textbox) setCurrentOrdinalPrefix(null);
        }
    }
}
