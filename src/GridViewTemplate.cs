/*
 * Builds the per-row cell of a grid column for one translation language. Each cell is a MultiView:
 * its first view shows a shortened read-only value, and its second view holds the editing form
 * with textboxes, lookup links and an optional validator. The constructor fixes the column name,
 * display name, language code and default-language flag, which InstantiateIn and the DataBinding
 * handlers all read. Controls are created empty and are filled when the row binds, by handlers
 * that read the column from the row's data item and use the row index to give the links unique
 * IDs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


	public class GridViewTemplate : ITemplate
	{
		/// <summary>
		/// Only ListItemType.Item produces controls; any other type leaves the container empty.
		/// </summary>
		private ListItemType templateType;
        private string columnName;
        private string friendlyName;
        /// <summary>
        /// Null adds no translation link, an empty string adds a disabled not-supported link, and
        /// any other value becomes the link target after "#".
        /// </summary>
        private string twoLetterISOCode;
        /// <summary>
        /// When true, a required-field validator is added to the edit view, and rows whose text is
        /// empty are flagged during binding.
        /// </summary>
        private bool defaultLanguage;

		public GridViewTemplate(ListItemType type, string colname, string friendlyName, bool defaultLanguage, string isoCode) 
		{
			templateType = type;
			columnName = colname;
            this.friendlyName = friendlyName;
            this.twoLetterISOCode = isoCode;
            this.defaultLanguage = defaultLanguage;
		}

		#region ITemplate Members

		public void InstantiateIn(System.Web.UI.Control container) {
		    switch (templateType) {
				case ListItemType.Item:
				    // View 0 shows the value and view 1 the edit form; ActiveViewIndex is set to 0
				    // below, so rows start out read-only.
				    MultiView mv = new MultiView();

				    View displayView = new View();
                    mv.Views.Add(displayView);

					Label lbl = new Label();
                    lbl.EnableViewState = false;
                        lbl.DataBinding += new EventHandler(lbl_DataBinding);
                    displayView.Controls.Add(lbl);

                    View editView = new View();

				    Label label = new Label();
				    label.EnableViewState = false;
				    label.Text = "Translation";
				    label.CssClass = "block";
				    editView.Controls.Add(label);

					TextBox txt = new TextBox();
					// The textbox ID is the column name, so the label, the validator and the find
					// link's "#" target can all refer to it.
					txt.ID = columnName;
                    label.AssociatedControlID = txt.ID;
					txt.TextMode = TextBoxMode.MultiLine;
					txt.Rows = 4;
                    txt.EnableViewState = false;
                    txt.ValidationGroup = "editelement";
                    txt.DataBinding += new EventHandler(txt_DataBinding);
                    editView.Controls.Add(txt);

				    Literal spacer = new Literal();
				    spacer.Text = "<br />";
				    editView.Controls.Add(spacer);

				    HyperLink findResBtn = new HyperLink();
				    findResBtn.Text = Resources.UIStrings.FindSimilarTranslations;
				    // The fragment carries the column name, while the link's own ID is set per row
				    // in btnFindResource_DataBinding.
				    findResBtn.NavigateUrl = "#" + columnName;
				    findResBtn.CssClass = "findResource blockTrigger";
				    findResBtn.ToolTip = string.Format(Resources.UIStrings.LookupResourcesUsingTranslation, friendlyName);
                    findResBtn.DataBinding += new EventHandler(btnFindResource_DataBinding);
				    editView.Controls.Add(findResBtn);

				    if (twoLetterISOCode != null) {
                        if (twoLetterISOCode == "") {
                            HyperLink gTranslateOffBtn = new HyperLink();
                            gTranslateOffBtn.Text = Resources.Errors.LanguageNotSupported;
                            gTranslateOffBtn.CssClass = "gTranslateOff blockTrigger";
                            gTranslateOffBtn.ToolTip = string.Format(Resources.Errors.LangNotSupportedGoogle, friendlyName);
                            gTranslateOffBtn.Enabled = false;
                            editView.Controls.Add(gTranslateOffBtn);
                        }
                        else {
                            HyperLink gTranslateBtn = new HyperLink();
                            gTranslateBtn.Text = string.Format(Resources.UIStrings.TranslateUsingName, "Google");
                            gTranslateBtn.NavigateUrl = "#" + twoLetterISOCode;
                            gTranslateBtn.CssClass = "gTranslate blockTrigger";
                            gTranslateBtn.ToolTip = string.Format(Resources.UIStrings.TranslateUsingNameDesc, this.friendlyName, "Google");
                            gTranslateBtn.DataBinding += new EventHandler(btnFillGoogle_DataBinding);
                            editView.Controls.Add(gTranslateBtn);
                        }
				    }
                        
                    // Added as fixed markup; only the alt text comes from a resource string.
                    LiteralControl ajax = new LiteralControl("<img src=\"images/ajax-small.gif\" alt=\"" + Resources.UIStrings.Searching + "\" class=\"ajax ajax-small\" />");
				    editView.Controls.Add(ajax);

				    if (defaultLanguage) {
					    RequiredFieldValidator val = new RequiredFieldValidator();
					    // This validator shares the "editelement" group with both textboxes, so
					    // all three validate together.
					    val.ControlToValidate = txt.ID;
                        val.ErrorMessage = Resources.Errors.DefaultLanguageRequired;
					    val.SetFocusOnError = true;
					    val.Display = ValidatorDisplay.Dynamic;
                        val.ValidationGroup = "editelement";

                        editView.Controls.Add(val);
				    }

				    Label tlabel = new Label();
				    tlabel.EnableViewState = false;
				    tlabel.Text = Resources.UIStrings.TranslatorsComment;
				    tlabel.CssClass = "block";
				    editView.Controls.Add(tlabel);

					TextBox tcom = new TextBox();
                    // A column "fr" gives "fr-comment"; this textbox has no DataBinding handler,
                    // so it is never filled from the data item.
                    tcom.ID = columnName + "-comment";
                    tlabel.AssociatedControlID = tcom.ID;
					tcom.TextMode = TextBoxMode.MultiLine;
					tcom.Rows = 4;
                    tcom.EnableViewState = false;
                    tcom.ValidationGroup = "editelement";
                    editView.Controls.Add(tcom);

                    mv.Views.Add(editView);
                    mv.ActiveViewIndex = 0;

					container.Controls.Add(mv);
					break;
			}
		}

		private void txt_DataBinding(object sender, EventArgs e) {
            TextBox txt = sender as TextBox;
            // The row is reached through NamingContainer, so the handler expects the template to
            // be instantiated inside a GridViewRow.
            GridViewRow row = txt.NamingContainer as GridViewRow;
            object obj = DataBinder.Eval(row.DataItem, columnName);
            // A database null leaves the text empty, which the check below then treats as a
            // missing translation.
            if (obj != DBNull.Value) {
				txt.Text = obj.ToString();
			} 

            // if is default language and no translation
            if (defaultLanguage && txt.Text.Length == 0) {
                // Marks the whole row and puts an explanatory tooltip on its first cell when the
                // default language has no translation.
                row.CssClass = "warning";
                row.Cells[0].ToolTip = Resources.UIStrings.DefaultLanguageMissing;
            }
		}

		private void lbl_DataBinding(object sender, EventArgs e) {
            Label lbl = sender as Label;
            GridViewRow row = lbl.NamingContainer as GridViewRow;
            object obj = DataBinder.Eval(row.DataItem, columnName);
			if (obj != DBNull.Value) {
                string text = obj.ToString();
                // The tooltip with the full text is set only when the value is longer than 25
                // characters; a 40-character value gets both the trimmed label and the tooltip.
                lbl.Text = Utils.TrimText(text, 25);
				if (text.Length > 25) {
                    lbl.ToolTip = text;
				}
			}
		}

        private void btnFindResource_DataBinding(object sender, EventArgs e) {
            HyperLink link = sender as HyperLink;
            GridViewRow row = link.NamingContainer as GridViewRow;
            // DataItemIndex 3 and column "fr" give "dynfind-3-fr", which is unique for each row
            // and column.
            link.ID = "dynfind-" + row.DataItemIndex + '-' + columnName;
        }
        protected void btnFillGoogle_DataBinding(object sender, EventArgs e) {
            HyperLink link = sender as HyperLink;
            GridViewRow row = link.NamingContainer as GridViewRow;
            // Uses the same scheme as the find link, with the "google-" prefix.
            link.ID = "google-" + row.DataItemIndex + '-' + columnName;
        }
		#endregion
	}
