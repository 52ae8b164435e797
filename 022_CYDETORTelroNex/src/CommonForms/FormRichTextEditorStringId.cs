/*
 * Default texts for a rich-text editor window: read-only and edit captions with {0} for the
 * subject, the unsaved-changes question, and the Save caption.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.CommonForms
{
    [LocalizableString]
    internal enum FormRichTextEditorStringId
    {
        [DefaultString("View {0} - [ Read Only ]")]
        ViewCaption,

        [DefaultString("Edit {0}")]
        EditCaption,

        [DefaultString("Data was modified, do you want to save changes?")]
        DataModified,

        [DefaultString("Save")]
        Save

    }
}
