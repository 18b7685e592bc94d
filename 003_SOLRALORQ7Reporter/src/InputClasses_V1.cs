#pragma warning disable 1591

namespace SOLRALOR.Q7.Reporter {
    using System.Xml.Serialization;
    
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlType(Namespace="urn:QuaestorReporter_V1")]
    public enum tCharacterEncoding {
        
        IBM037,
        
        IBM437,
        
        IBM500,
        
        [System.Xml.Serialization.XmlEnumAttribute("ASMO-708")]
        ASMO708,
        
        [System.Xml.Serialization.XmlEnumAttribute("DOS-720")]
        DOS720,
        
        ibm737,
        
        ibm775,
        
        ibm850,
        
        ibm852,
        
        IBM855,
        
        ibm857,
        
        IBM00858,
        
        IBM860,
        
        ibm861,
        
        [System.Xml.Serialization.XmlEnumAttribute("DOS-862")]
        DOS862,
        
        IBM863,
        
        IBM864,
        
        IBM865,
        
        cp866,
        
        ibm869,
        
        IBM870,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-874")]
        windows874,
        
        cp875,
        
        shift_jis,
        
        gb2312,
        
        [System.Xml.Serialization.XmlEnumAttribute("ks_c_5601-1987")]
        ks_c_56011987,
        
        big5,
        
        IBM1026,
        
        IBM01047,
        
        IBM01140,
        
        IBM01141,
        
        IBM01142,
        
        IBM01143,
        
        IBM01144,
        
        IBM01145,
        
        IBM01146,
        
        IBM01147,
        
        IBM01148,
        
        IBM01149,
        
        [System.Xml.Serialization.XmlEnumAttribute("utf-16")]
        utf16,
        
        unicodeFFFE,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1250")]
        windows1250,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1251")]
        windows1251,
        
        [System.Xml.Serialization.XmlEnumAttribute("Windows-1252")]
        Windows1252,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1253")]
        windows1253,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1254")]
        windows1254,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1255")]
        windows1255,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1256")]
        windows1256,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1257")]
        windows1257,
        
        [System.Xml.Serialization.XmlEnumAttribute("windows-1258")]
        windows1258,
        
        Johab,
        
        macintosh,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-japanese")]
        xmacjapanese,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-chinesetrad")]
        xmacchinesetrad,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-korean")]
        xmackorean,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-arabic")]
        xmacarabic,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-hebrew")]
        xmachebrew,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-greek")]
        xmacgreek,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-cyrillic")]
        xmaccyrillic,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-chinesesimp")]
        xmacchinesesimp,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-romanian")]
        xmacromanian,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-ukrainian")]
        xmacukrainian,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-thai")]
        xmacthai,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-ce")]
        xmacce,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-icelandic")]
        xmacicelandic,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-turkish")]
        xmacturkish,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-mac-croatian")]
        xmaccroatian,
        
        [System.Xml.Serialization.XmlEnumAttribute("utf-32")]
        utf32,
        
        [System.Xml.Serialization.XmlEnumAttribute("utf-32BE")]
        utf32BE,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-Chinese-CNS")]
        xChineseCNS,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20001")]
        xcp20001,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-Chinese-Eten")]
        xChineseEten,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20003")]
        xcp20003,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20004")]
        xcp20004,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20005")]
        xcp20005,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-IA5")]
        xIA5,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-IA5-German")]
        xIA5German,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-IA5-Swedish")]
        xIA5Swedish,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-IA5-Norwegian")]
        xIA5Norwegian,
        
        [System.Xml.Serialization.XmlEnumAttribute("us-ascii")]
        usascii,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20261")]
        xcp20261,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20269")]
        xcp20269,
        
        IBM273,
        
        IBM277,
        
        IBM278,
        
        IBM280,
        
        IBM284,
        
        IBM285,
        
        IBM290,
        
        IBM297,
        
        IBM420,
        
        IBM423,
        
        IBM424,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-EBCDIC-KoreanExtended")]
        xEBCDICKoreanExtended,
        
        [System.Xml.Serialization.XmlEnumAttribute("IBM-Thai")]
        IBMThai,
        
        [System.Xml.Serialization.XmlEnumAttribute("koi8-r")]
        koi8r,
        
        IBM871,
        
        IBM880,
        
        IBM905,
        
        IBM00924,
        
        [System.Xml.Serialization.XmlEnumAttribute("EUC-JP")]
        EUCJP,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20936")]
        xcp20936,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp20949")]
        xcp20949,
        
        cp1025,
        
        [System.Xml.Serialization.XmlEnumAttribute("koi8-u")]
        koi8u,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-1")]
        iso88591,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-2")]
        iso88592,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-3")]
        iso88593,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-4")]
        iso88594,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-5")]
        iso88595,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-6")]
        iso88596,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-7")]
        iso88597,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-8")]
        iso88598,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-9")]
        iso88599,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-13")]
        iso885913,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-15")]
        iso885915,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-Europa")]
        xEuropa,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-8859-8-i")]
        iso88598i,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-2022-jp")]
        iso2022jp,
        
        csISO2022JP,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-2022-jp")]
        iso2022jp1,
        
        [System.Xml.Serialization.XmlEnumAttribute("iso-2022-kr")]
        iso2022kr,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-cp50227")]
        xcp50227,
        
        [System.Xml.Serialization.XmlEnumAttribute("euc-jp")]
        eucjp,
        
        [System.Xml.Serialization.XmlEnumAttribute("EUC-CN")]
        EUCCN,
        
        [System.Xml.Serialization.XmlEnumAttribute("euc-kr")]
        euckr,
        
        [System.Xml.Serialization.XmlEnumAttribute("hz-gb-2312")]
        hzgb2312,
        
        GB18030,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-de")]
        xisciide,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-be")]
        xisciibe,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-ta")]
        xisciita,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-te")]
        xisciite,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-as")]
        xisciias,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-or")]
        xisciior,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-ka")]
        xisciika,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-ma")]
        xisciima,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-gu")]
        xisciigu,
        
        [System.Xml.Serialization.XmlEnumAttribute("x-iscii-pa")]
        xisciipa,
        
        [System.Xml.Serialization.XmlEnumAttribute("utf-7")]
        utf7,
        
        [System.Xml.Serialization.XmlEnumAttribute("utf-8")]
        utf8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    [System.SerializableAttribute()]
    public enum tDocumentType {
        
        PDF,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    [System.SerializableAttribute()]
    public enum tImageQuality {
        
        Lowest,
        
        Low,
        
        Medium,
        
        High,
        
        Highest,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    [System.SerializableAttribute()]
    public enum tLanguage {
        
        af,
        
        sq,
        
        ar,
        
        eu,
        
        bg,
        
        be,
        
        ca,
        
        zh,
        
        hr,
        
        cs,
        
        da,
        
        nl,
        
        en,
        
        et,
        
        fo,
        
        fa,
        
        fi,
        
        fr,
        
        gd,
        
        de,
        
        el,
        
        he,
        
        hi,
        
        hu,
        
        @is,
        
        id,
        
        it,
        
        ja,
        
        ko,
        
        lv,
        
        lt,
        
        mk,
        
        ms,
        
        mt,
        
        no,
        
        pl,
        
        pt,
        
        rm,
        
        ro,
        
        ru,
        
        sz,
        
        sr,
        
        sk,
        
        sl,
        
        sb,
        
        es,
        
        sx,
        
        sv,
        
        th,
        
        ts,
        
        tn,
        
        tr,
        
        uk,
        
        ur,
        
        ve,
        
        vi,
        
        xh,
        
        zu,
        
        ji,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:QuaestorReporter_V1")]
    [System.SerializableAttribute()]
    public enum tQuoteMode {
        
        Conditional,
        
        StringValues,
        
        Strings,
        
        AllValues,
        
        All,
    }
}

#pragma warning restore 1591
