namespace SOLRALOR.Q7 {


    [System.Serializable()]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MessageContainer : SOLRALOR.Messages.MessageContainer {

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_af {
            get {
                return this["WordLang_af"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sq {
            get {
                return this["WordLang_sq"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ar {
            get {
                return this["WordLang_ar"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_eu {
            get {
                return this["WordLang_eu"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_bg {
            get {
                return this["WordLang_bg"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_be {
            get {
                return this["WordLang_be"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ca {
            get {
                return this["WordLang_ca"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_zh {
            get {
                return this["WordLang_zh"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_hr {
            get {
                return this["WordLang_hr"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_cs {
            get {
                return this["WordLang_cs"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_da {
            get {
                return this["WordLang_da"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_nl {
            get {
                return this["WordLang_nl"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_en {
            get {
                return this["WordLang_en"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_et {
            get {
                return this["WordLang_et"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_fo {
            get {
                return this["WordLang_fo"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_fa {
            get {
                return this["WordLang_fa"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_fi {
            get {
                return this["WordLang_fi"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_fr {
            get {
                return this["WordLang_fr"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_gd {
            get {
                return this["WordLang_gd"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_de {
            get {
                return this["WordLang_de"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_el {
            get {
                return this["WordLang_el"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_he {
            get {
                return this["WordLang_he"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_hi {
            get {
                return this["WordLang_hi"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_hu {
            get {
                return this["WordLang_hu"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_is {
            get {
                return this["WordLang_is"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_id {
            get {
                return this["WordLang_id"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_it {
            get {
                return this["WordLang_it"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ja {
            get {
                return this["WordLang_ja"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ko {
            get {
                return this["WordLang_ko"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_lv {
            get {
                return this["WordLang_lv"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_lt {
            get {
                return this["WordLang_lt"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_mk {
            get {
                return this["WordLang_mk"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ms {
            get {
                return this["WordLang_ms"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_mt {
            get {
                return this["WordLang_mt"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_no {
            get {
                return this["WordLang_no"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_pl {
            get {
                return this["WordLang_pl"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_pt {
            get {
                return this["WordLang_pt"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_rm {
            get {
                return this["WordLang_rm"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ro {
            get {
                return this["WordLang_ro"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ru {
            get {
                return this["WordLang_ru"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sz {
            get {
                return this["WordLang_sz"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sr {
            get {
                return this["WordLang_sr"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sk {
            get {
                return this["WordLang_sk"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sl {
            get {
                return this["WordLang_sl"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sb {
            get {
                return this["WordLang_sb"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_es {
            get {
                return this["WordLang_es"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sx {
            get {
                return this["WordLang_sx"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_sv {
            get {
                return this["WordLang_sv"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_th {
            get {
                return this["WordLang_th"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ts {
            get {
                return this["WordLang_ts"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_tn {
            get {
                return this["WordLang_tn"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_tr {
            get {
                return this["WordLang_tr"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_uk {
            get {
                return this["WordLang_uk"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ur {
            get {
                return this["WordLang_ur"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ve {
            get {
                return this["WordLang_ve"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_vi {
            get {
                return this["WordLang_vi"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_xh {
            get {
                return this["WordLang_xh"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_zu {
            get {
                return this["WordLang_zu"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.Browsable(false)]
        public string WordLang_ji {
            get {
                return this["WordLang_ji"];
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public MessageContainer() {
            this.FallbackLanguages = new SOLRALOR.Messages.Language_ISO639_1[] {
                    SOLRALOR.Messages.Language_ISO639_1.en,
                    default(SOLRALOR.Messages.Language_ISO639_1)};
            SOLRALOR.Messages.MessageContainer.Message message0 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_af");

            message0.Add(SOLRALOR.Messages.Language_ISO639_1.en, "Afrikaans");
            this.AddMessage(message0);
            SOLRALOR.Messages.MessageContainer.Message message1 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sq");

            message1.Add(SOLRALOR.Messages.Language_ISO639_1.sq, "Albanian");
            this.AddMessage(message1);
            SOLRALOR.Messages.MessageContainer.Message message2 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ar");

            message2.Add(SOLRALOR.Messages.Language_ISO639_1.ar, "Arabic");
            this.AddMessage(message2);
            SOLRALOR.Messages.MessageContainer.Message message3 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_eu");

            message3.Add(SOLRALOR.Messages.Language_ISO639_1.eu, "Basque");
            this.AddMessage(message3);
            SOLRALOR.Messages.MessageContainer.Message message4 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_bg");

            message4.Add(SOLRALOR.Messages.Language_ISO639_1.bg, "Bulgarian");
            this.AddMessage(message4);
            SOLRALOR.Messages.MessageContainer.Message message5 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_be");

            message5.Add(SOLRALOR.Messages.Language_ISO639_1.be, "Belarusian");
            this.AddMessage(message5);
            SOLRALOR.Messages.MessageContainer.Message message6 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ca");

            message6.Add(SOLRALOR.Messages.Language_ISO639_1.ca, "Catalan");
            this.AddMessage(message6);
            SOLRALOR.Messages.MessageContainer.Message message7 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_zh");

            message7.Add(SOLRALOR.Messages.Language_ISO639_1.zh, "Chinese");
            this.AddMessage(message7);
            SOLRALOR.Messages.MessageContainer.Message message8 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_hr");

            message8.Add(SOLRALOR.Messages.Language_ISO639_1.hr, "Croatian");
            this.AddMessage(message8);
            SOLRALOR.Messages.MessageContainer.Message message9 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_cs");

            message9.Add(SOLRALOR.Messages.Language_ISO639_1.cs, "Czech");
            this.AddMessage(message9);
            SOLRALOR.Messages.MessageContainer.Message message10 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_da");

            message10.Add(SOLRALOR.Messages.Language_ISO639_1.da, "Danish");
            this.AddMessage(message10);
            SOLRALOR.Messages.MessageContainer.Message message11 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_nl");

            message11.Add(SOLRALOR.Messages.Language_ISO639_1.nl, "Dutch");
            this.AddMessage(message11);
            SOLRALOR.Messages.MessageContainer.Message message12 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_en");

            message12.Add(SOLRALOR.Messages.Language_ISO639_1.en, "English");
            this.AddMessage(message12);
            SOLRALOR.Messages.MessageContainer.Message message13 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_et");

            message13.Add(SOLRALOR.Messages.Language_ISO639_1.et, "Estonian");
            this.AddMessage(message13);
            SOLRALOR.Messages.MessageContainer.Message message14 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_fo");

            message14.Add(SOLRALOR.Messages.Language_ISO639_1.fo, "Faeroese");
            this.AddMessage(message14);
            SOLRALOR.Messages.MessageContainer.Message message15 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_fa");

            message15.Add(SOLRALOR.Messages.Language_ISO639_1.fa, "Farsi");
            this.AddMessage(message15);
            SOLRALOR.Messages.MessageContainer.Message message16 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_fi");

            message16.Add(SOLRALOR.Messages.Language_ISO639_1.fi, "Finnish");
            this.AddMessage(message16);
            SOLRALOR.Messages.MessageContainer.Message message17 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_fr");

            message17.Add(SOLRALOR.Messages.Language_ISO639_1.fr, "French");
            this.AddMessage(message17);
            SOLRALOR.Messages.MessageContainer.Message message18 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_gd");

            message18.Add(SOLRALOR.Messages.Language_ISO639_1.gd, "Gaelic");
            this.AddMessage(message18);
            SOLRALOR.Messages.MessageContainer.Message message19 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_de");

            message19.Add(SOLRALOR.Messages.Language_ISO639_1.de, "German");
            this.AddMessage(message19);
            SOLRALOR.Messages.MessageContainer.Message message20 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_el");

            message20.Add(SOLRALOR.Messages.Language_ISO639_1.el, "Greek");
            this.AddMessage(message20);
            SOLRALOR.Messages.MessageContainer.Message message21 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_he");

            message21.Add(SOLRALOR.Messages.Language_ISO639_1.he, "Hebrew");
            this.AddMessage(message21);
            SOLRALOR.Messages.MessageContainer.Message message22 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_hi");

            message22.Add(SOLRALOR.Messages.Language_ISO639_1.hi, "Hindi");
            this.AddMessage(message22);
            SOLRALOR.Messages.MessageContainer.Message message23 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_hu");

            message23.Add(SOLRALOR.Messages.Language_ISO639_1.hu, "Hungarian");
            this.AddMessage(message23);
            SOLRALOR.Messages.MessageContainer.Message message24 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_is");

            message24.Add(SOLRALOR.Messages.Language_ISO639_1.@is, "Icelandic");
            this.AddMessage(message24);
            SOLRALOR.Messages.MessageContainer.Message message25 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_id");

            message25.Add(SOLRALOR.Messages.Language_ISO639_1.id, "Indonesian");
            this.AddMessage(message25);
            SOLRALOR.Messages.MessageContainer.Message message26 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_it");

            message26.Add(SOLRALOR.Messages.Language_ISO639_1.it, "Italian");
            this.AddMessage(message26);
            SOLRALOR.Messages.MessageContainer.Message message27 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ja");

            message27.Add(SOLRALOR.Messages.Language_ISO639_1.ja, "Japanese");
            this.AddMessage(message27);
            SOLRALOR.Messages.MessageContainer.Message message28 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ko");

            message28.Add(SOLRALOR.Messages.Language_ISO639_1.ko, "Korean");
            this.AddMessage(message28);
            SOLRALOR.Messages.MessageContainer.Message message29 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_lv");

            message29.Add(SOLRALOR.Messages.Language_ISO639_1.lv, "Latvian");
            this.AddMessage(message29);
            SOLRALOR.Messages.MessageContainer.Message message30 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_lt");

            message30.Add(SOLRALOR.Messages.Language_ISO639_1.lt, "Lithuanian");
            this.AddMessage(message30);
            SOLRALOR.Messages.MessageContainer.Message message31 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_mk");

            message31.Add(SOLRALOR.Messages.Language_ISO639_1.mk, "Macedonian");
            this.AddMessage(message31);
            SOLRALOR.Messages.MessageContainer.Message message32 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ms");

            message32.Add(SOLRALOR.Messages.Language_ISO639_1.ms, "Malaysian");
            this.AddMessage(message32);
            SOLRALOR.Messages.MessageContainer.Message message33 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_mt");

            message33.Add(SOLRALOR.Messages.Language_ISO639_1.mt, "Maltese");
            this.AddMessage(message33);
            SOLRALOR.Messages.MessageContainer.Message message34 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_no");

            message34.Add(SOLRALOR.Messages.Language_ISO639_1.no, "Norwegian");
            this.AddMessage(message34);
            SOLRALOR.Messages.MessageContainer.Message message35 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_pl");

            message35.Add(SOLRALOR.Messages.Language_ISO639_1.pl, "Polish");
            this.AddMessage(message35);
            SOLRALOR.Messages.MessageContainer.Message message36 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_pt");

            message36.Add(SOLRALOR.Messages.Language_ISO639_1.pt, "Portuguese");
            this.AddMessage(message36);
            SOLRALOR.Messages.MessageContainer.Message message37 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_rm");

            message37.Add(SOLRALOR.Messages.Language_ISO639_1.rm, "Rhaeto");
            this.AddMessage(message37);
            SOLRALOR.Messages.MessageContainer.Message message38 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ro");

            message38.Add(SOLRALOR.Messages.Language_ISO639_1.ro, "Romanian");
            this.AddMessage(message38);
            SOLRALOR.Messages.MessageContainer.Message message39 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ru");

            message39.Add(SOLRALOR.Messages.Language_ISO639_1.ru, "Russian");
            this.AddMessage(message39);
            SOLRALOR.Messages.MessageContainer.Message message40 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sz");

            message40.Add(SOLRALOR.Messages.Language_ISO639_1.sz, "Sami");
            this.AddMessage(message40);
            SOLRALOR.Messages.MessageContainer.Message message41 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sr");

            message41.Add(SOLRALOR.Messages.Language_ISO639_1.sr, "Serbian");
            this.AddMessage(message41);
            SOLRALOR.Messages.MessageContainer.Message message42 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sk");

            message42.Add(SOLRALOR.Messages.Language_ISO639_1.sk, "Slovak");
            this.AddMessage(message42);
            SOLRALOR.Messages.MessageContainer.Message message43 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sl");

            message43.Add(SOLRALOR.Messages.Language_ISO639_1.sl, "Slovenian");
            this.AddMessage(message43);
            SOLRALOR.Messages.MessageContainer.Message message44 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sb");

            message44.Add(SOLRALOR.Messages.Language_ISO639_1.sb, "Sorbian");
            this.AddMessage(message44);
            SOLRALOR.Messages.MessageContainer.Message message45 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_es");

            message45.Add(SOLRALOR.Messages.Language_ISO639_1.es, "Spanish");
            this.AddMessage(message45);
            SOLRALOR.Messages.MessageContainer.Message message46 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sx");

            message46.Add(SOLRALOR.Messages.Language_ISO639_1.sx, "Sutu");
            this.AddMessage(message46);
            SOLRALOR.Messages.MessageContainer.Message message47 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_sv");

            message47.Add(SOLRALOR.Messages.Language_ISO639_1.sv, "Swedish");
            this.AddMessage(message47);
            SOLRALOR.Messages.MessageContainer.Message message48 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_th");

            message48.Add(SOLRALOR.Messages.Language_ISO639_1.th, "Thai");
            this.AddMessage(message48);
            SOLRALOR.Messages.MessageContainer.Message message49 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ts");

            message49.Add(SOLRALOR.Messages.Language_ISO639_1.ts, "Tsonga");
            this.AddMessage(message49);
            SOLRALOR.Messages.MessageContainer.Message message50 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_tn");

            message50.Add(SOLRALOR.Messages.Language_ISO639_1.tn, "Tswana");
            this.AddMessage(message50);
            SOLRALOR.Messages.MessageContainer.Message message51 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_tr");

            message51.Add(SOLRALOR.Messages.Language_ISO639_1.tr, "Turkish");
            this.AddMessage(message51);
            SOLRALOR.Messages.MessageContainer.Message message52 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_uk");

            message52.Add(SOLRALOR.Messages.Language_ISO639_1.uk, "Ukrainian");
            this.AddMessage(message52);
            SOLRALOR.Messages.MessageContainer.Message message53 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ur");

            message53.Add(SOLRALOR.Messages.Language_ISO639_1.ur, "Urdu");
            this.AddMessage(message53);
            SOLRALOR.Messages.MessageContainer.Message message54 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ve");

            message54.Add(SOLRALOR.Messages.Language_ISO639_1.ve, "Venda");
            this.AddMessage(message54);
            SOLRALOR.Messages.MessageContainer.Message message55 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_vi");

            message55.Add(SOLRALOR.Messages.Language_ISO639_1.vi, "Vietnamese");
            this.AddMessage(message55);
            SOLRALOR.Messages.MessageContainer.Message message56 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_xh");

            message56.Add(SOLRALOR.Messages.Language_ISO639_1.xh, "Xhosa");
            this.AddMessage(message56);
            SOLRALOR.Messages.MessageContainer.Message message57 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_zu");

            message57.Add(SOLRALOR.Messages.Language_ISO639_1.zu, "Zulu");
            this.AddMessage(message57);
            SOLRALOR.Messages.MessageContainer.Message message58 = new SOLRALOR.Messages.MessageContainer.Message("WordLang_ji");

            message58.Add(SOLRALOR.Messages.Language_ISO639_1.yi, "Yiddish");
            this.AddMessage(message58);
        }
    }
}
