using System;
using System.Reflection;

namespace Obsaro.Pdf.LocalizedStrings {
    using System.Globalization;
    using System.Resources;
    
    
    public class SR {
        
        internal class Keys_SR {
            
            public const string AppearanceLabel_align = "AppearanceLabel_align";
            
            public const string AppearanceLabel_border_color = "AppearanceLabel_border_color";
            
            public const string AppearanceLabel_border_style = "AppearanceLabel_border_style";
            
            public const string AppearanceLabel_border_width = "AppearanceLabel_border_width";
            
            public const string AppearanceLabel_color = "AppearanceLabel_color";
            
            public const string AppearanceLabel_field_name = "AppearanceLabel_field_name";
            
            public const string AppearanceLabel_fill_color = "AppearanceLabel_fill_color";
            
            public const string AppearanceLabel_font = "AppearanceLabel_font";
            
            public const string AppearanceLabel_lable = "AppearanceLabel_lable";
            
            public const string AppearanceLabel_orientation = "AppearanceLabel_orientation";
            
            public const string AppearanceLabel_size = "AppearanceLabel_size";
            
            public const string AppearanceLabel_text_color = "AppearanceLabel_text_color";
            
            public const string AppearanceLabel_tooltip = "AppearanceLabel_tooltip";
            
            public const string AppearanceLabel_visablility = "AppearanceLabel_visablility";
            
            public const string Borders_Colors_GroupBox = "Borders_Colors_GroupBox";
            
            public const string BtnCancel = "BtnCancel";
            
            public const string BtnItemAdd = "BtnItemAdd";
            
            public const string BtnItemDelete = "BtnItemDelete";
            
            public const string BtnItemDown = "BtnItemDown";
            
            public const string BtnItemUp = "BtnItemUp";
            
            public const string BtnOK = "BtnOK";
            
            public const string CheckboxLabel_checkbox_style = "CheckboxLabel_checkbox_style";
            
            public const string CheckboxLabel_export_value = "CheckboxLabel_export_value";
            
            public const string CheckboxLabel_is_checked = "CheckboxLabel_is_checked";
            
            public const string ObsaroPDFFieldWidgetVisibilityStatus_Hidden = "ObsaroPDFFieldWidgetVisibilityStatus_Hidden";
            
            public const string ObsaroPDFFieldWidgetVisibilityStatus_HiddenPrintable = "ObsaroPDFFieldWidgetVisibilityStatus_HiddenPrintable";
            
            public const string ObsaroPDFFieldWidgetVisibilityStatus_Visible = "ObsaroPDFFieldWidgetVisibilityStatus_Visible";
            
            public const string ObsaroPDFFieldWidgetVisibilityStatus_VisibleNonPrintable = "ObsaroPDFFieldWidgetVisibilityStatus_VisibleNonPrintable";
            
            public const string Form_Title_Checkbox = "Form_Title_Checkbox";
            
            public const string Form_Title_DigitalSignature = "Form_Title_DigitalSignature";
            
            public const string Form_title_DropDown = "Form_title_DropDown";
            
            public const string Form_Title_Label = "Form_Title_Label";
            
            public const string Form_title_Listbox = "Form_title_Listbox";
            
            public const string Form_Title_PushButton = "Form_Title_PushButton";
            
            public const string Form_Title_RadioButton = "Form_Title_RadioButton";
            
            public const string Form_title_Textbox = "Form_title_Textbox";
            
            public const string Items_GroupBox = "Items_GroupBox";
            
            public const string Option_label_characters = "Option_label_characters";
            
            public const string Option_label_check_spelling = "Option_label_check_spelling";
            
            public const string Option_label_comb_of = "Option_label_comb_of";
            
            public const string Option_label_commit = "Option_label_commit";
            
            public const string Option_label_custom_text = "Option_label_custom_text";
            
            public const string Option_label_decimal = "Option_label_decimal";
            
            public const string Option_label_file_selection = "Option_label_file_selection";
            
            public const string Option_label_integer = "Option_label_integer";
            
            public const string Option_label_limit_of = "Option_label_limit_of";
            
            public const string Option_label_locked = "Option_label_locked";
            
            public const string Option_label_multiline = "Option_label_multiline";
            
            public const string Option_label_name = "Option_label_name";
            
            public const string Option_label_no_export = "Option_label_no_export";
            
            public const string Option_label_no_scroll_long_text = "Option_label_no_scroll_long_text";
            
            public const string Option_label_password = "Option_label_password";
            
            public const string Option_label_read_only = "Option_label_read_only";
            
            public const string Option_label_sort_items = "Option_label_sort_items";
            
            public const string Option_label_value = "Option_label_value";
            
            public const string PDFBorderStyle_Beveled = "PDFBorderStyle_Beveled";
            
            public const string PDFBorderStyle_Dashed = "PDFBorderStyle_Dashed";
            
            public const string PDFBorderStyle_Inset = "PDFBorderStyle_Inset";
            
            public const string PDFBorderStyle_Solid = "PDFBorderStyle_Solid";
            
            public const string PDFBorderStyle_Underline = "PDFBorderStyle_Underline";
            
            public const string PDFBorderWidth_Medium = "PDFBorderWidth_Medium";
            
            public const string PDFBorderWidth_None = "PDFBorderWidth_None";
            
            public const string PDFBorderWidth_Thick = "PDFBorderWidth_Thick";
            
            public const string PDFBorderWidth_Thin = "PDFBorderWidth_Thin";
            
            public const string PDFCheckSymbolStyle_Check = "PDFCheckSymbolStyle_Check";
            
            public const string PDFCheckSymbolStyle_Circle = "PDFCheckSymbolStyle_Circle";
            
            public const string PDFCheckSymbolStyle_Cross = "PDFCheckSymbolStyle_Cross";
            
            public const string PDFCheckSymbolStyle_Cross2 = "PDFCheckSymbolStyle_Cross2";
            
            public const string PDFCheckSymbolStyle_Cross3 = "PDFCheckSymbolStyle_Cross3";
            
            public const string PDFCheckSymbolStyle_Custom = "PDFCheckSymbolStyle_Custom";
            
            public const string PDFCheckSymbolStyle_Dash = "PDFCheckSymbolStyle_Dash";
            
            public const string PDFCheckSymbolStyle_Diamond = "PDFCheckSymbolStyle_Diamond";
            
            public const string PDFCheckSymbolStyle_Square = "PDFCheckSymbolStyle_Square";
            
            public const string PDFCheckSymbolStyle_Star = "PDFCheckSymbolStyle_Star";
            
            public const string PdfDlg_Banner = "PdfDlg_Banner";
            
            public const string PdfDlg_FieldType = "PdfDlg_FieldType";
            
            public const string PdfDlg_Label = "PdfDlg_Label";
            
            public const string PdfDlg_OverallRating = "PdfDlg_OverallRating";
            
            public const string PdfDlg_Rating = "PdfDlg_Rating";
            
            public const string PdfDlg_Title = "PdfDlg_Title";
            
            public const string PDFFieldTextAlign_Center = "PDFFieldTextAlign_Center";
            
            public const string PDFFieldTextAlign_Left = "PDFFieldTextAlign_Left";
            
            public const string PDFFieldTextAlign_Right = "PDFFieldTextAlign_Right";
            
            public const string PdfMessage_DeleteFieldCaption = "PdfMessage_DeleteFieldCaption";
            
            public const string PdfMessage_DeleteThisField = "PdfMessage_DeleteThisField";
            
            public const string PdfMessage_enter_a_number = "PdfMessage_enter_a_number";
            
            public const string PdfMessage_NeedLength = "PdfMessage_NeedLength";
            
            public const string PdfMessage_NoFieldNameCaption = "PdfMessage_NoFieldNameCaption";
            
            public const string PdfMessage_NoFieldNameMessage = "PdfMessage_NoFieldNameMessage";
            
            public const string PdfMessage_NoLabelCaption = "PdfMessage_NoLabelCaption";
            
            public const string PdfMessage_NoLabeMessage = "PdfMessage_NoLabeMessage";
            
            public const string PdfMessage_OverwriteFileCaption = "PdfMessage_OverwriteFileCaption";
            
            public const string PdfMessage_OverwriteFileMessage = "PdfMessage_OverwriteFileMessage";
            
            public const string PDFRotationMode_Rotate0Degrees = "PDFRotationMode_Rotate0Degrees";
            
            public const string PDFRotationMode_Rotate180Degrees = "PDFRotationMode_Rotate180Degrees";
            
            public const string PDFRotationMode_Rotate270Degrees = "PDFRotationMode_Rotate270Degrees";
            
            public const string PDFRotationMode_Rotate90Degrees = "PDFRotationMode_Rotate90Degrees";
            
            public const string PdfView_TooltipTitle = "PdfView_TooltipTitle";
            
            public const string Properties_Tab_Appearance = "Properties_Tab_Appearance";
            
            public const string Properties_Tab_Options = "Properties_Tab_Options";
            
            public const string RadioButtonLabel_is_checked = "RadioButtonLabel_is_checked";
            
            public const string RadioButtonLabel_style = "RadioButtonLabel_style";
            
            public const string Text_GroupBox = "Text_GroupBox";
            
            public const string Toolbar_tooltip_checkbox = "Toolbar_tooltip_checkbox";
            
            public const string Toolbar_tooltip_combobox = "Toolbar_tooltip_combobox";
            
            public const string Toolbar_tooltip_edit = "Toolbar_tooltip_edit";
            
            public const string Toolbar_tooltip_highlight_fields = "Toolbar_tooltip_highlight_fields";
            
            public const string Toolbar_tooltip_label = "Toolbar_tooltip_label";
            
            public const string Toolbar_tooltip_listbox = "Toolbar_tooltip_listbox";
            
            public const string Toolbar_tooltip_open = "Toolbar_tooltip_open";
            
            public const string Toolbar_tooltip_pan = "Toolbar_tooltip_pan";
            
            public const string Toolbar_tooltip_save = "Toolbar_tooltip_save";
            
            public const string Toolbar_tooltip_show_summary = "Toolbar_tooltip_show_summary";
            
            public const string Toolbar_tooltip_textbox = "Toolbar_tooltip_textbox";
            
            public const string Toolbar_tooltip_zoom = "Toolbar_tooltip_zoom";
            
            public static ResourceManager resourceManager = new ResourceManager("Obsaro.Pdf.LocalizedStrings.SR.srt", typeof(SR).Assembly);
            
            private static CultureInfo _culture = null;
            
            public static CultureInfo Culture {
                get {
                    return _culture;
                }
                set {
                    _culture = value;
                }
            }

            public static string GetString(string key) {
                return resourceManager.GetString(key, _culture);
            }

            public static string GetString(string key, object[] args) {
                return String.Format(resourceManager.GetString(key, _culture), args);
            }
        }

        public static CultureInfo Culture {
            get {
                return Keys_SR.Culture;
            }
            set {
                Keys_SR.Culture = value;
            }
        }

        public static string AppearanceLabel_align {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_align);
            }
        }

        public static string AppearanceLabel_border_color {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_border_color);
            }
        }

        public static string AppearanceLabel_border_style {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_border_style);
            }
        }

        public static string AppearanceLabel_border_width {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_border_width);
            }
        }

        public static string AppearanceLabel_color {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_color);
            }
        }

        public static string AppearanceLabel_field_name {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_field_name);
            }
        }

        public static string AppearanceLabel_fill_color {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_fill_color);
            }
        }

        public static string AppearanceLabel_font {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_font);
            }
        }

        public static string AppearanceLabel_lable {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_lable);
            }
        }

        public static string AppearanceLabel_orientation {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_orientation);
            }
        }

        public static string AppearanceLabel_size {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_size);
            }
        }

        public static string AppearanceLabel_text_color {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_text_color);
            }
        }

        public static string AppearanceLabel_tooltip {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_tooltip);
            }
        }

        public static string AppearanceLabel_visablility {
            get {
                return Keys_SR.GetString(Keys_SR.AppearanceLabel_visablility);
            }
        }

        public static string Borders_Colors_GroupBox {
            get {
                return Keys_SR.GetString(Keys_SR.Borders_Colors_GroupBox);
            }
        }

        public static string BtnCancel {
            get {
                return Keys_SR.GetString(Keys_SR.BtnCancel);
            }
        }

        public static string BtnItemAdd {
            get {
                return Keys_SR.GetString(Keys_SR.BtnItemAdd);
            }
        }

        public static string BtnItemDelete {
            get {
                return Keys_SR.GetString(Keys_SR.BtnItemDelete);
            }
        }

        public static string BtnItemDown {
            get {
                return Keys_SR.GetString(Keys_SR.BtnItemDown);
            }
        }

        public static string BtnItemUp {
            get {
                return Keys_SR.GetString(Keys_SR.BtnItemUp);
            }
        }

        public static string BtnOK {
            get {
                return Keys_SR.GetString(Keys_SR.BtnOK);
            }
        }

        public static string CheckboxLabel_checkbox_style {
            get {
                return Keys_SR.GetString(Keys_SR.CheckboxLabel_checkbox_style);
            }
        }

        public static string CheckboxLabel_export_value {
            get {
                return Keys_SR.GetString(Keys_SR.CheckboxLabel_export_value);
            }
        }

        public static string CheckboxLabel_is_checked {
            get {
                return Keys_SR.GetString(Keys_SR.CheckboxLabel_is_checked);
            }
        }

        public static string ObsaroPDFFieldWidgetVisibilityStatus_Hidden {
            get {
                return Keys_SR.GetString(Keys_SR.ObsaroPDFFieldWidgetVisibilityStatus_Hidden);
            }
        }

        public static string ObsaroPDFFieldWidgetVisibilityStatus_HiddenPrintable {
            get {
                return Keys_SR.GetString(Keys_SR.ObsaroPDFFieldWidgetVisibilityStatus_HiddenPrintable);
            }
        }

        public static string ObsaroPDFFieldWidgetVisibilityStatus_Visible {
            get {
                return Keys_SR.GetString(Keys_SR.ObsaroPDFFieldWidgetVisibilityStatus_Visible);
            }
        }

        public static string ObsaroPDFFieldWidgetVisibilityStatus_VisibleNonPrintable {
            get {
                return Keys_SR.GetString(Keys_SR.ObsaroPDFFieldWidgetVisibilityStatus_VisibleNonPrintable);
            }
        }

        public static string Form_Title_Checkbox {
            get {
                return Keys_SR.GetString(Keys_SR.Form_Title_Checkbox);
            }
        }

        public static string Form_Title_DigitalSignature {
            get {
                return Keys_SR.GetString(Keys_SR.Form_Title_DigitalSignature);
            }
        }

        public static string Form_title_DropDown {
            get {
                return Keys_SR.GetString(Keys_SR.Form_title_DropDown);
            }
        }

        public static string Form_Title_Label {
            get {
                return Keys_SR.GetString(Keys_SR.Form_Title_Label);
            }
        }

        public static string Form_title_Listbox {
            get {
                return Keys_SR.GetString(Keys_SR.Form_title_Listbox);
            }
        }

        public static string Form_Title_PushButton {
            get {
                return Keys_SR.GetString(Keys_SR.Form_Title_PushButton);
            }
        }

        public static string Form_Title_RadioButton {
            get {
                return Keys_SR.GetString(Keys_SR.Form_Title_RadioButton);
            }
        }

        public static string Form_title_Textbox {
            get {
                return Keys_SR.GetString(Keys_SR.Form_title_Textbox);
            }
        }

        public static string Items_GroupBox {
            get {
                return Keys_SR.GetString(Keys_SR.Items_GroupBox);
            }
        }

        public static string Option_label_characters {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_characters);
            }
        }

        public static string Option_label_check_spelling {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_check_spelling);
            }
        }

        public static string Option_label_comb_of {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_comb_of);
            }
        }

        public static string Option_label_commit {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_commit);
            }
        }

        public static string Option_label_custom_text {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_custom_text);
            }
        }

        public static string Option_label_decimal {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_decimal);
            }
        }

        public static string Option_label_file_selection {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_file_selection);
            }
        }

        public static string Option_label_integer {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_integer);
            }
        }

        public static string Option_label_limit_of {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_limit_of);
            }
        }

        public static string Option_label_locked {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_locked);
            }
        }

        public static string Option_label_multiline {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_multiline);
            }
        }

        public static string Option_label_name {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_name);
            }
        }

        public static string Option_label_no_export {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_no_export);
            }
        }

        public static string Option_label_no_scroll_long_text {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_no_scroll_long_text);
            }
        }

        public static string Option_label_password {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_password);
            }
        }

        public static string Option_label_read_only {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_read_only);
            }
        }

        public static string Option_label_sort_items {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_sort_items);
            }
        }

        public static string Option_label_value {
            get {
                return Keys_SR.GetString(Keys_SR.Option_label_value);
            }
        }

        public static string PDFBorderStyle_Beveled {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderStyle_Beveled);
            }
        }

        public static string PDFBorderStyle_Dashed {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderStyle_Dashed);
            }
        }

        public static string PDFBorderStyle_Inset {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderStyle_Inset);
            }
        }

        public static string PDFBorderStyle_Solid {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderStyle_Solid);
            }
        }

        public static string PDFBorderStyle_Underline {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderStyle_Underline);
            }
        }

        public static string PDFBorderWidth_Medium {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderWidth_Medium);
            }
        }

        public static string PDFBorderWidth_None {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderWidth_None);
            }
        }

        public static string PDFBorderWidth_Thick {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderWidth_Thick);
            }
        }

        public static string PDFBorderWidth_Thin {
            get {
                return Keys_SR.GetString(Keys_SR.PDFBorderWidth_Thin);
            }
        }

        public static string PDFCheckSymbolStyle_Check {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Check);
            }
        }

        public static string PDFCheckSymbolStyle_Circle {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Circle);
            }
        }

        public static string PDFCheckSymbolStyle_Cross {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Cross);
            }
        }

        public static string PDFCheckSymbolStyle_Cross2 {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Cross2);
            }
        }

        public static string PDFCheckSymbolStyle_Cross3 {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Cross3);
            }
        }

        public static string PDFCheckSymbolStyle_Custom {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Custom);
            }
        }

        public static string PDFCheckSymbolStyle_Dash {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Dash);
            }
        }

        public static string PDFCheckSymbolStyle_Diamond {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Diamond);
            }
        }

        public static string PDFCheckSymbolStyle_Square {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Square);
            }
        }

        public static string PDFCheckSymbolStyle_Star {
            get {
                return Keys_SR.GetString(Keys_SR.PDFCheckSymbolStyle_Star);
            }
        }

        public static string PdfDlg_Banner {
            get {
                return Keys_SR.GetString(Keys_SR.PdfDlg_Banner);
            }
        }

        public static string PdfDlg_FieldType {
            get {
                return Keys_SR.GetString(Keys_SR.PdfDlg_FieldType);
            }
        }

        public static string PdfDlg_Label {
            get {
                return Keys_SR.GetString(Keys_SR.PdfDlg_Label);
            }
        }

        public static string PdfDlg_OverallRating {
            get {
                return Keys_SR.GetString(Keys_SR.PdfDlg_OverallRating);
            }
        }

        public static string PdfDlg_Rating {
            get {
                return Keys_SR.GetString(Keys_SR.PdfDlg_Rating);
            }
        }

        public static string PdfDlg_Title {
            get {
                return Keys_SR.GetString(Keys_SR.PdfDlg_Title);
            }
        }

        public static string PDFFieldTextAlign_Center {
            get {
                return Keys_SR.GetString(Keys_SR.PDFFieldTextAlign_Center);
            }
        }

        public static string PDFFieldTextAlign_Left {
            get {
                return Keys_SR.GetString(Keys_SR.PDFFieldTextAlign_Left);
            }
        }

        public static string PDFFieldTextAlign_Right {
            get {
                return Keys_SR.GetString(Keys_SR.PDFFieldTextAlign_Right);
            }
        }

        public static string PdfMessage_DeleteFieldCaption {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_DeleteFieldCaption);
            }
        }

        public static string PdfMessage_enter_a_number {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_enter_a_number);
            }
        }

        public static string PdfMessage_NoFieldNameCaption {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_NoFieldNameCaption);
            }
        }

        public static string PdfMessage_NoFieldNameMessage {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_NoFieldNameMessage);
            }
        }

        public static string PdfMessage_NoLabelCaption {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_NoLabelCaption);
            }
        }

        public static string PdfMessage_NoLabeMessage {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_NoLabeMessage);
            }
        }

        public static string PdfMessage_OverwriteFileCaption {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_OverwriteFileCaption);
            }
        }

        public static string PdfMessage_OverwriteFileMessage {
            get {
                return Keys_SR.GetString(Keys_SR.PdfMessage_OverwriteFileMessage);
            }
        }

        public static string PDFRotationMode_Rotate0Degrees {
            get {
                return Keys_SR.GetString(Keys_SR.PDFRotationMode_Rotate0Degrees);
            }
        }

        public static string PDFRotationMode_Rotate180Degrees {
            get {
                return Keys_SR.GetString(Keys_SR.PDFRotationMode_Rotate180Degrees);
            }
        }

        public static string PDFRotationMode_Rotate270Degrees {
            get {
                return Keys_SR.GetString(Keys_SR.PDFRotationMode_Rotate270Degrees);
            }
        }

        public static string PDFRotationMode_Rotate90Degrees {
            get {
                return Keys_SR.GetString(Keys_SR.PDFRotationMode_Rotate90Degrees);
            }
        }

        public static string Properties_Tab_Appearance {
            get {
                return Keys_SR.GetString(Keys_SR.Properties_Tab_Appearance);
            }
        }

        public static string Properties_Tab_Options {
            get {
                return Keys_SR.GetString(Keys_SR.Properties_Tab_Options);
            }
        }

        public static string RadioButtonLabel_is_checked {
            get {
                return Keys_SR.GetString(Keys_SR.RadioButtonLabel_is_checked);
            }
        }

        public static string RadioButtonLabel_style {
            get {
                return Keys_SR.GetString(Keys_SR.RadioButtonLabel_style);
            }
        }

        public static string Text_GroupBox {
            get {
                return Keys_SR.GetString(Keys_SR.Text_GroupBox);
            }
        }

        public static string Toolbar_tooltip_checkbox {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_checkbox);
            }
        }

        public static string Toolbar_tooltip_combobox {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_combobox);
            }
        }

        public static string Toolbar_tooltip_edit {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_edit);
            }
        }

        public static string Toolbar_tooltip_highlight_fields {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_highlight_fields);
            }
        }

        public static string Toolbar_tooltip_label {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_label);
            }
        }

        public static string Toolbar_tooltip_listbox {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_listbox);
            }
        }

        public static string Toolbar_tooltip_open {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_open);
            }
        }

        public static string Toolbar_tooltip_pan {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_pan);
            }
        }

        public static string Toolbar_tooltip_save {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_save);
            }
        }

        public static string Toolbar_tooltip_show_summary {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_show_summary);
            }
        }

        public static string Toolbar_tooltip_textbox {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_textbox);
            }
        }

        public static string Toolbar_tooltip_zoom {
            get {
                return Keys_SR.GetString(Keys_SR.Toolbar_tooltip_zoom);
            }
        }

        public static string PdfMessage_DeleteThisField(string s) {
            return Keys_SR.GetString(Keys_SR.PdfMessage_DeleteThisField, new object[] { s });
        }

        public static string PdfMessage_NeedLength(string s) {
            return Keys_SR.GetString(Keys_SR.PdfMessage_NeedLength, new object[] { s });
        }

        public static string PdfView_TooltipTitle(string s) {
            return Keys_SR.GetString(Keys_SR.PdfView_TooltipTitle, new object[] { s });
        }
    }
}
