/*
 * Supplies the localized user-interface texts for the report Windows Forms layer. The constructor
 * registers each text under a string key, with one English and one German variant. Typed read-only
 * properties and formatting methods read the texts back through the inherited indexer using the
 * same keys. Plain labels come back as stored. The formatting methods pass the fetched template to
 * string.Format together with the caller's arguments. The key literal in an accessor and the key
 * given to new Message are the only link between the two halves, so they must be spelled
 * identically.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using SOLRALOR.Messages;

namespace SOLRALOR.Q7.ReportWinformsBase
{
  /// <summary>
  /// Serializable marks the type for runtime serialization. ToolboxItem(true) lets the component
  /// appear in the Windows Forms designer toolbox, and DesignerCategory("code") makes the designer
  /// open the file in code view rather than on a design surface. The base class has the same simple
  /// name, so it is written fully qualified: inside this namespace the unqualified name
  /// MessageContainer resolves to this class itself, and namespace members take precedence over the
  /// using directive.
  /// </summary>
  [Serializable]
  [ToolboxItem(true),DesignerCategory("code")]
  public class MessageContainer : SOLRALOR.Messages.MessageContainer
  {
    #region Messages
    /// <summary>
    /// Each property returns the text stored under a key equal to its own name. DebuggerNonUserCode
    /// lets the debugger step over these one-line getters, and Browsable(false) keeps them out of
    /// the designer's property grid. A property whose key literal differs from the constructor's
    /// key would read a key that was never registered here.
    /// </summary>
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgShowHideFooterPanel { get { return this["MsgShowHideFooterPanel"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgCustomizeCells { get { return this["MsgCustomizeCells"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgCustomizeTitle { get { return this["MsgCustomizeTitle"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgMakeCustomizationPermanent { get { return this["MsgMakeCustomizationPermanent"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgExpandAll { get { return this["MsgExpandAll"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgCollapseAll { get { return this["MsgCollapseAll"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgPrintExportView { get { return this["MsgPrintExportView"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgRefreshData { get { return this["MsgRefreshData"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgShowRight { get { return this["MsgShowRight"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgShowBottom { get { return this["MsgShowBottom"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgShowLeft { get { return this["MsgShowLeft"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgShowTop { get { return this["MsgShowTop"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgCustomizeChart { get { return this["MsgCustomizeChart"]; } }
    /// <summary>
    /// A plain property because its text has no placeholder. The request code and license code
    /// appear only in the email bodies, which are formatting methods.
    /// </summary>
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgAskForTrialExtension { get { return this["MsgAskForTrialExtension"]; } }
    /// <summary>
    /// Both subject lines are plain properties, while the matching bodies,
    /// MsgEmailBodyActivationRequest and MsgEmailBodyTrialExtensionRequest, are formatting methods
    /// because only the bodies contain placeholders.
    /// </summary>
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgEmailSubjectLicenseActivationRequest { get { return this["MsgEmailSubjectLicenseActivationRequest"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgEmailSubjectTrialExtensionRequest { get { return this["MsgEmailSubjectTrialExtensionRequest"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgQEmailInClipboardStartClient { get { return this["MsgQEmailInClipboardStartClient"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgPleasePasteEmailContentFromClipboard { get { return this["MsgPleasePasteEmailContentFromClipboard"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgThisProgram { get { return this["MsgThisProgram"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgSelectAll { get { return this["MsgSelectAll"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgDeselectAll { get { return this["MsgDeselectAll"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgToggleSelection { get { return this["MsgToggleSelection"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgShowOnlySelected { get { return this["MsgShowOnlySelected"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgPDFFile { get { return this["MsgPDFFile"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgExcel2007File { get { return this["MsgExcel2007File"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgCSVFile { get { return this["MsgCSVFile"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgTextFile { get { return this["MsgTextFile"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string MsgTextToClipboard { get { return this["MsgTextToClipboard"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordYes { get { return this["WordYes"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordNo { get { return this["WordNo"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordNeutral { get { return this["WordNeutral"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordError { get { return this["WordError"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordInformation { get { return this["WordInformation"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordHidden { get { return this["WordHidden"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordChart { get { return this["WordChart"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordPresent { get { return this["WordPresent"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordNotPresent { get { return this["WordNotPresent"]; } }
    [DebuggerNonUserCode, Browsable(false)]
    public string WordExport { get { return this["WordExport"]; } }
    #endregion

    #region Formatted Messages
    /// <summary>
    /// Each formatting method fetches its template by key and hands it to string.Format with the
    /// given arguments. string.Format renders a null argument as an empty string. For example, with
    /// the English template, MsgLanguageNeutral("xx") yields "Language-neutral (xx)", and
    /// MsgLanguageNeutral(null) yields "Language-neutral ()".
    /// </summary>
    [DebuggerNonUserCode]
    public string MsgLanguageNeutral(object formatParam0) { return string.Format(this["MsgLanguageNeutral"], formatParam0); }
    /// <summary>
    /// Fills {0} and {1} in that order. With the English template, arguments "de" and "German"
    /// produce "For current language (de, German)". If a template in either language referred to
    /// {2}, this call would throw FormatException at run time, because only two arguments are
    /// passed.
    /// </summary>
    [DebuggerNonUserCode]
    public string MsgForCurrentLanguage(object formatParam0, object formatParam1) { return string.Format(this["MsgForCurrentLanguage"], formatParam0, formatParam1); }
    /// <summary>
    /// Takes four arguments for {0} to {3}. With the English template, ("Default", 2, 5,
    /// "IOException") produces "On applying the layout configuration 'Default' (2/5) an error of
    /// type IOException occurred. Do you want to erase the layout data?" The numbers are formatted
    /// by string.Format with the current culture.
    /// </summary>
    [DebuggerNonUserCode]
    public string MsgErrorApplyingLayoutConfiguration(object formatParam0, object formatParam1, object formatParam2, object formatParam3) { return string.Format(this["MsgErrorApplyingLayoutConfiguration"], formatParam0, formatParam1, formatParam2, formatParam3); }
    /// <summary>
    /// The first argument lands after the "License Code:" label and the second after the "Request
    /// Code:" label. Swapping the arguments swaps the two codes in the resulting text, and
    /// string.Format gives no error for it.
    /// </summary>
    [DebuggerNonUserCode]
    public string MsgEmailBodyActivationRequest(object formatParam0, object formatParam1) { return string.Format(this["MsgEmailBodyActivationRequest"], formatParam0, formatParam1); }
    /// <summary>
    /// Only one argument, placed after the "Request Code:" label of the template.
    /// </summary>
    [DebuggerNonUserCode]
    public string MsgEmailBodyTrialExtensionRequest(object formatParam0) { return string.Format(this["MsgEmailBodyTrialExtensionRequest"], formatParam0); }
    #endregion

    /// <summary>
    /// For every key the constructor creates a Message, adds an en and a de text, and registers it
    /// with AddMessage. Adding a text therefore takes edits in two places: a block here, and an
    /// accessor above with the identical key. A formatted text also needs a method whose argument
    /// count covers every placeholder in both languages.
    /// </summary>
    [DebuggerNonUserCode]
    public MessageContainer()
    {
      // Runs before any message is added. The array lists en first, followed by the enum's default
      // value. Every block below supplies an en text, so an English entry exists for every key
      // registered here.
      FallbackLanguages = new SOLRALOR.Messages.Language_ISO639_1[]{SOLRALOR.Messages.Language_ISO639_1.en, default(SOLRALOR.Messages.Language_ISO639_1)};

      // Each block uses its own local variable, such as l, l_0 or l_1, so a block can be copied,
      // moved or removed without touching its neighbours. Only the key string ties the block to
      // its accessor.
      Message l = new Message("MsgShowHideFooterPanel");
      l.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Show/Hide Footer Panel");
      l.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Zeige/verstecke Fusszeile");
      this.AddMessage(l);

      Message l_0 = new Message("MsgCustomizeCells");
      l_0.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Customize Cells...");
      l_0.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Zellen anpassen...");
      this.AddMessage(l_0);

      Message l_1 = new Message("MsgCustomizeTitle");
      l_1.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Customize Title...");
      l_1.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Titel anpassen...");
      this.AddMessage(l_1);

      Message l_2 = new Message("MsgMakeCustomizationPermanent");
      l_2.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Make Customization permanent");
      l_2.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Customisierung permanent machen");
      this.AddMessage(l_2);

      Message l_3 = new Message("MsgExpandAll");
      l_3.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Expand all");
      l_3.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Alles aufklappen");
      this.AddMessage(l_3);

      Message l_4 = new Message("MsgCollapseAll");
      l_4.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Collapse all");
      l_4.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Alles zuklappen");
      this.AddMessage(l_4);

      // Translations must keep the placeholders of the template. A variant that drops {0} silently
      // omits the argument. A variant that adds {1} makes MsgLanguageNeutral throw
      // FormatException, because that method passes a single argument.
      Message l_5 = new Message("MsgLanguageNeutral");
      l_5.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Language-neutral ({0})");
      l_5.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Sprachneutral ({0})");
      this.AddMessage(l_5);

      // The German text keeps both placeholders and their order. string.Format fills by index, so
      // a translation could also reorder them without any code change.
      Message l_6 = new Message("MsgForCurrentLanguage");
      l_6.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"For current language ({0}, {1})");
      l_6.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Für aktuelle Sprache ({0}, {1})");
      this.AddMessage(l_6);

      Message l_7 = new Message("MsgPrintExportView");
      l_7.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Print/Export View...");
      l_7.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Ansicht drucken/exportieren...");
      this.AddMessage(l_7);

      Message l_8 = new Message("MsgRefreshData");
      l_8.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Refresh Data");
      l_8.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Daten auffrischen");
      this.AddMessage(l_8);

      // Both variants use {0} to {3}, matching the four arguments of
      // MsgErrorApplyingLayoutConfiguration. A translation with a fifth placeholder would fail at
      // format time rather than at registration.
      Message l_9 = new Message("MsgErrorApplyingLayoutConfiguration");
      l_9.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"On applying the layout configuration '{0}' ({1}/{2}) an error of type {3} occurred. Do you want to erase the layout data?");
      l_9.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Beim Anwenden der Layout-Konfiguration '{0}' ({1}/{2}) ist ein Fehler vom Typ {3} aufgetreten. Möchten Sie die Layoutdaten löschen?");
      this.AddMessage(l_9);

      Message l_10 = new Message("MsgShowRight");
      l_10.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Show right");
      l_10.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Rechts anzeigen");
      this.AddMessage(l_10);

      Message l_11 = new Message("MsgShowBottom");
      l_11.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Show bottom");
      l_11.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Unten anzeigen");
      this.AddMessage(l_11);

      Message l_12 = new Message("MsgShowLeft");
      l_12.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Show left");
      l_12.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Links anzeigen");
      this.AddMessage(l_12);

      Message l_13 = new Message("MsgShowTop");
      l_13.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Show top");
      l_13.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Oben anzeigen");
      this.AddMessage(l_13);

      Message l_14 = new Message("MsgCustomizeChart");
      l_14.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Customize Chart...");
      l_14.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Diagramm anpassen...");
      this.AddMessage(l_14);

      // A verbatim literal, so a double quote inside this text would have to be written as two
      // double quotes. Braces have no special meaning here, because this text is returned by a
      // plain property and never goes through string.Format.
      Message l_15 = new Message("MsgAskForTrialExtension");
      l_15.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"If you need more time to evaluate this product, please send us an email message to info@vendor.example and ask for a trial extension. Click Yes to copy the request email text to the clipboard.");
      l_15.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Wenn Sie mehr Zeit brauchen, um dieses Produkt zu bewerten, senden Sie uns bitte eine Nachricht per E-Mail an info@vendor.example und fragen Sie nach einer Trial-Verlängerung. Klicken Sie Ja, um den E-Mail-Text in die Zwischenablage zu kopieren.");
      this.AddMessage(l_15);

      Message l_16 = new Message("MsgEmailSubjectLicenseActivationRequest");
      l_16.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"SQLDatabaseReporting 7 license activation request");
      l_16.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"SQLDatabaseReporting 7 Lizenzaktivierungsanfrage");
      this.AddMessage(l_16);

      // Verbatim literal with two placeholders. Any literal brace added to this text later would
      // have to be doubled, because MsgEmailBodyActivationRequest passes it through string.Format.
      Message l_17 = new Message("MsgEmailBodyActivationRequest");
      l_17.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Hello!\r\n\r\nPlease send me the activation key file for the SQLDatabaseReporting product.\r\n\r\nLicense Code:{0}\r\n\r\nRequest Code:\r\n\r\n{1}\r\n\r\nKind regards");
      l_17.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Hallo!\r\n\r\nBitte senden Sie mir die Aktivierungskey-Datei für das SQLDatabaseReporting Produkt.\r\n\r\nLizenzcode:{0}\r\n\r\nAnfragecode:\r\n\r\n{1}\r\n\r\nMit freundlichen Grüßen");
      this.AddMessage(l_17);

      Message l_18 = new Message("MsgEmailSubjectTrialExtensionRequest");
      l_18.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"SQLDatabaseReporting 7 trial period extension request");
      l_18.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"SQLDatabaseReporting 7 Trial-Period-Verlängerungsanfrage");
      this.AddMessage(l_18);

      // Only {0} is a placeholder. The capitalized request for a name and address is ordinary text
      // that string.Format copies unchanged, so the reader has to replace it by hand.
      Message l_19 = new Message("MsgEmailBodyTrialExtensionRequest");
      l_19.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Hello!\r\n\r\nI need more time to evaluate the SQLDatabaseReporting product. Please send me a trial period extension key!\r\n\r\nRequest Code:\r\n\r\n{0}\r\n\r\nMy name and address: PLEASE ADD HERE\r\n\r\nKind regards");
      l_19.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Hallo!\r\n\r\nIch brauche mehr Zeit, um das SQLDatabaseReporting Produkt zu bewerten. Bitte senden Sie mir einen Key für die Trial-Period-Verlängerung!\r\n\r\nAnfragecode:\r\n\r\n{0}\r\n\r\nMein Name und Adresse: BITTE HIER EINFÜGEN\r\n\r\nMit freundlichen Grüßen");
      this.AddMessage(l_19);

      // The prompt asks for a Yes answer. The word itself comes separately through WordYes, so the
      // two texts are kept consistent per language only by their wording.
      Message l_20 = new Message("MsgQEmailInClipboardStartClient");
      l_20.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"The request email has been copied to the clipboard. Click Yes to start your standard email client now.");
      l_20.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Die Anfrage-E-Mail wurde in die Zwischenablage kopiert. Klicken Sie Ja, um jetzt Ihren Standard-E-Mail-Client zu starten");
      this.AddMessage(l_20);

      Message l_21 = new Message("MsgPleasePasteEmailContentFromClipboard");
      l_21.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"... Please paste the email content from the clipboard ...");
      l_21.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"... Bitte fügen Sie den Inhalt der E-Mail aus der Zwischenablage ein...");
      this.AddMessage(l_21);

      Message l_22 = new Message("MsgThisProgram");
      l_22.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"(this program)");
      l_22.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"(dieses Programm)");
      this.AddMessage(l_22);

      Message l_23 = new Message("MsgSelectAll");
      l_23.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Select All");
      l_23.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Alle wählen");
      this.AddMessage(l_23);

      Message l_24 = new Message("MsgDeselectAll");
      l_24.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Deselect All");
      l_24.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Alle abwählen");
      this.AddMessage(l_24);

      Message l_25 = new Message("MsgToggleSelection");
      l_25.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Toggle Selection");
      l_25.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Auswahl umkehren");
      this.AddMessage(l_25);

      Message l_26 = new Message("MsgShowOnlySelected");
      l_26.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Show only selected");
      l_26.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Nur gewählte anzeigen");
      this.AddMessage(l_26);

      // Labels for export targets. The German variants say "Dokument" where the English ones say
      // "File", which shows that variants are free translations rather than word-for-word copies.
      Message l_27 = new Message("MsgPDFFile");
      l_27.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"PDF File");
      l_27.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"PDF Dokument");
      this.AddMessage(l_27);

      Message l_28 = new Message("MsgExcel2007File");
      l_28.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Excel 2007 File");
      l_28.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Excel 2007 Dokument");
      this.AddMessage(l_28);

      Message l_29 = new Message("MsgCSVFile");
      l_29.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"CSV File");
      l_29.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"CSV Dokument");
      this.AddMessage(l_29);

      Message l_30 = new Message("MsgTextFile");
      l_30.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Text File");
      l_30.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Text Dokument");
      this.AddMessage(l_30);

      Message l_31 = new Message("MsgTextToClipboard");
      l_31.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Text to Clipboard");
      l_31.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Text in Zwischenablage");
      this.AddMessage(l_31);

      // Single words use the Word prefix instead of Msg in their key. The prefix is part of the
      // key string, so the accessors WordYes and WordNo must carry it too.
      Message l_32 = new Message("WordYes");
      l_32.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Yes");
      l_32.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Ja");
      this.AddMessage(l_32);

      Message l_33 = new Message("WordNo");
      l_33.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"No");
      l_33.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Nein");
      this.AddMessage(l_33);

      // The German entry repeats the English text but is still registered, which keeps the pattern
      // of every key having both an en and a de text. WordInformation and WordExport follow the
      // same pattern.
      Message l_34 = new Message("WordNeutral");
      l_34.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Neutral");
      l_34.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Neutral");
      this.AddMessage(l_34);

      Message l_35 = new Message("WordError");
      l_35.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Error");
      l_35.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Fehler");
      this.AddMessage(l_35);

      Message l_36 = new Message("WordInformation");
      l_36.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Information");
      l_36.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Information");
      this.AddMessage(l_36);

      Message l_37 = new Message("WordHidden");
      l_37.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Hidden");
      l_37.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Versteckt");
      this.AddMessage(l_37);

      Message l_38 = new Message("WordChart");
      l_38.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Chart");
      l_38.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Diagramm");
      this.AddMessage(l_38);

      Message l_39 = new Message("WordPresent");
      l_39.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"present");
      l_39.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"vorhanden");
      this.AddMessage(l_39);

      Message l_40 = new Message("WordNotPresent");
      l_40.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"not present");
      l_40.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"nicht vorhanden");
      this.AddMessage(l_40);

      // The last registration. The constructor does nothing after the blocks, so a text added
      // below this block is registered the same way as the others.
      Message l_41 = new Message("WordExport");
      l_41.Add(SOLRALOR.Messages.Language_ISO639_1.en, @"Export");
      l_41.Add(SOLRALOR.Messages.Language_ISO639_1.de, @"Export");
      this.AddMessage(l_41);
    }
  }
}
