using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace ZallaNia
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum CarrierName
    {
        [System.Runtime.Serialization.EnumMember(Value = @"access_worldwide")]
        AccessWorldwide = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"amazon_buy_shipping")]
        AmazonBuyShipping = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"apc")]
        Apc = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"asendia")]
        Asendia = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"australia_post")]
        AustraliaPost = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"canada_post")]
        CanadaPost = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"dhl_ecommerce")]
        DhlEcommerce = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"dhl_express")]
        DhlExpress = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"dhl_express_au")]
        DhlExpressAu = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"dhl_express_ca")]
        DhlExpressCa = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"dhl_express_uk")]
        DhlExpressUk = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"dpd")]
        Dpd = 11,

        [System.Runtime.Serialization.EnumMember(Value = @"endicia")]
        Endicia = 12,

        [System.Runtime.Serialization.EnumMember(Value = @"fedex")]
        Fedex = 13,

        [System.Runtime.Serialization.EnumMember(Value = @"fedex_uk")]
        FedexUk = 14,

        [System.Runtime.Serialization.EnumMember(Value = @"firstmile")]
        Firstmile = 15,

        [System.Runtime.Serialization.EnumMember(Value = @"globegistics")]
        Globegistics = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"imex")]
        Imex = 17,

        [System.Runtime.Serialization.EnumMember(Value = @"newgistics")]
        Newgistics = 18,

        [System.Runtime.Serialization.EnumMember(Value = @"ontrac")]
        Ontrac = 19,

        [System.Runtime.Serialization.EnumMember(Value = @"purolator_canada")]
        PurolatorCanada = 20,

        [System.Runtime.Serialization.EnumMember(Value = @"royal_mail")]
        RoyalMail = 21,

        [System.Runtime.Serialization.EnumMember(Value = @"rr_donnelley")]
        RrDonnelley = 22,

        [System.Runtime.Serialization.EnumMember(Value = @"seko")]
        Seko = 23,

        [System.Runtime.Serialization.EnumMember(Value = @"sendle")]
        Sendle = 24,

        [System.Runtime.Serialization.EnumMember(Value = @"stamps_com")]
        StampsCom = 25,

        [System.Runtime.Serialization.EnumMember(Value = @"ups")]
        Ups = 26,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum CarrierNameWithSettings
    {
        [System.Runtime.Serialization.EnumMember(Value = @"dhl_express")]
        DhlExpress = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"fedex")]
        Fedex = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"newgistics")]
        Newgistics = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"ups")]
        Ups = 3,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum CollectOnDeliveryPaymentType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"any")]
        Any = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"cash")]
        Cash = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"cash_equivalent")]
        CashEquivalent = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"none")]
        None = 3,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum Currency
    {
        [System.Runtime.Serialization.EnumMember(Value = @"usd")]
        Usd = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"cad")]
        Cad = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"aud")]
        Aud = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"gbp")]
        Gbp = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"eur")]
        Eur = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"nzd")]
        Nzd = 5,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum ErrorType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"account_status")]
        AccountStatus = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"business_rules")]
        BusinessRules = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"validation")]
        Validation = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"security")]
        Security = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"system")]
        System = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"integrations")]
        Integrations = 5,

    }

    public enum BatchStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = @"open")]
        Open = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"processing")]
        Processing = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"completed")]
        Completed = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"completed_with_errors")]
        CompletedWithErrors = 3,

    }

    public enum SortDir
    {
        [System.Runtime.Serialization.EnumMember(Value = @"asc")]
        Asc = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"desc")]
        Desc = 1,

    }

    public enum BatchesSortBy
    {
        [System.Runtime.Serialization.EnumMember(Value = @"created_at")]
        CreatedAt = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"processed_at")]
        ProcessedAt = 1,

    }

    public enum SortBy
    {
        [System.Runtime.Serialization.EnumMember(Value = @"created_at")]
        CreatedAt = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"ship_date")]
        ShipDate = 1,

    }

    public enum ShipmentStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = @"pending")]
        Pending = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"label_purchased")]
        LabelPurchased = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"cancelled")]
        Cancelled = 2,

    }

    public enum ShipmentsSortBy
    {
        [System.Runtime.Serialization.EnumMember(Value = @"created_at")]
        CreatedAt = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"modified_at")]
        ModifiedAt = 1,

    }

    public enum LabelDownloadType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"url")]
        Url = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"inline")]
        Inline = 1,

    }
}
