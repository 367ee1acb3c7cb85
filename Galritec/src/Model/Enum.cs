/*
 * Declares the model's enumerations as named members with fixed numeric codes; the file holds no
 * logic. Every member is given an explicit value, so a member's number does not depend on where it
 * sits in the list, and reordering or inserting members leaves existing codes unchanged. Most of
 * the enums are backed by byte, so their values must stay between 0 and 255. Several have no
 * member equal to 0, which means default(T) for those types is a valid but unnamed value.
 */
using System;


namespace Galritec.Model
{
    /// <summary>
    /// Values run from 1 to 27 with no gaps. There is no member for 0, so an uninitialised field of
    /// this type holds 0, Enum.IsDefined returns false for it, and ToString returns "0".
    /// </summary>
    public enum PaymentTypeEnum : byte
    {
        Dinheiro = 1,

        ChequeVista = 2,

        CartaoCredito = 3,

        Fidelidade = 4,

        GiftCard = 5,

        Troca = 6,

        Outros = 7,

        ChequePre = 8,

        CartaoDebito = 9,

        CreditoLoja = 10,

        ValeAlimentacao = 11,

        ValeRefeicao = 12,

        ValeCombustivel = 13,

        CartaoCreditoPOS = 14,

        CartaoDebitoPOS = 15,

        ChequeParcelado = 16,

        VendaFaturada = 17,

        ValeTesouraria = 18,

        QRBeltaro = 19,

        PedePronto = 20,

        PIX = 21,

        Shipay = 22,

        Crediario = 23,

        BoletoBancario = 24,

        Deposito = 25,

        PicPay = 26,

        ValeFuncionario = 27,
    }

    public enum PeriodTypeEnum : byte
    {
        Minutos = 1,

        Horas = 2,

        Dias = 3,
    }

    public enum PhoneTypeEnum : byte
    {
        Residencial = 1,

        Celular = 2,

        Comercial = 3,

        Outros = 4,

        Sms = 5,
    }

    /// <summary>
    /// Each member's value is one less than the last number in its name; for example, Posicao1a5 is
    /// 4, and 4 + 1 = 5. Posicao1 is 0 and is therefore also the default value.
    /// </summary>
    public enum PositionRankingEnum : byte
    {
        Posicao1 = 0,

        Posicao1a2 = 1,

        Posicao1a3 = 2,

        Posicao1a4 = 3,

        Posicao1a5 = 4
    }

    /// <summary>
    /// No underlying type is written, so this enum is backed by int. Generate (0) is the default
    /// value.
    /// </summary>
    public enum ProcessPromocodeType
    {
        Generate = 0,

        ImportFile = 1
    }

    public enum RankingTypeEnum : byte
    {
        Geral = 0,

        VencedorPorLoja = 1
    }

    /// <summary>
    /// NotNecessary is 0, so a new or unset value of this type reads as NotNecessary rather than as
    /// an unnamed number.
    /// </summary>
    public enum RecalculateRedeemEnum : byte
    {
        NotNecessary = 0,
        NotProcessed = 1,
        Processed = 2,
        Failure = 3
    }

    public enum RedeemProductType : byte
    {
        Product = 0,

        Grouping = 1,

        Combo = 2
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches none of these four states.
    /// </summary>
    public enum RelationshipRuleStatusEnum : byte
    {
        Available = 1,
        Canceled = 2,
        Used = 3,
        Processing = 4
    }

    public enum RelationshipSendStatusEnum : byte
    {
        Available = 1,
        Sent = 2,
        Scheduled = 3,
        Failure = 4,
        Canceled = 5,
    }

    public enum ZenratixModuleEnum
    {
        Zenratix = 1,
        Ecommerce = 2,
        Boomerang = 3,
        Conecta = 4,
        Lgpd = 5,
        WebService = 6,
    }

    public enum ResponseReasonType : byte
    {
        ProductOutOfStock = 1,

        CustomerFoundExpensive = 2,

        NoDiscount = 3,

        JustLooking = 4,

        DidNotCompletePayment = 5,

        WithoutInstallment = 6,

        AnotherMotive = 7,
    }

    public enum RuleOperatorEnum : byte
    {
        E = 1,
        OU = 2,
    }

    public enum RuleTypeEnum : byte
    {
        /// <summary>
        /// The identifier contains an accented letter, which C# allows in identifiers. Code that
        /// matches on the name string, for example Enum.Parse or a serialized name, must use
        /// exactly the same characters.
        /// </summary>
        Aniversário = 1,

        Livre = 2,

        Fidelidade_Expiration = 3,

        Fidelidade_ConfirmTransaction = 4,

        Fidelidade_TokenSms = 5,

        Boas_Vindas = 6,

        Campanha_CashBack_Confirmacao = 7,

        Campanha_CashBack_Expiracao = 8,

        Automatica = 9,

        Campanha_TokenSms = 10,

        Disparo_Senha = 11,

        LGPD_Token_Consentimento = 12,

        Automatica_Fidelidade_Expiracao = 13,

        Automatica_Fidelidade_Confirmacao = 14,

        Automatica_Fidelidade_Token_Resgate = 15,

        Campanha_Disparo_de_codigo_promocional = 16,
    }

    /// <summary>
    /// This is the only enum in the file backed by short. Casting its values to byte or to the
    /// byte-backed enums needs an explicit conversion.
    /// </summary>
    public enum RuleTypeFilterEnum : short
    {
        State = 1,

        City = 2,

        Neighborhood = 3,

        AreaCode = 4,

        CustomerCategory = 5,

        LoyaltyCategory = 6,
    }

    /// <summary>
    /// Numbering starts at 0, so ErroProduto is the default value of this type.
    /// </summary>
    public enum SaleCancelReasonEnum : byte
    {
        ErroProduto = 0,

        DesistenciaLoja = 1,

        DesistenciaCliente = 2,

        Simulacao = 3,

        ProblemaPagamento = 4,

        Duplicidade = 5,

        ErroSistema = 6,

        ProblemaImpressao = 7,

        CancelamentoAutomatico = 8
    }

    public enum SaleDiscountTypeEnum : byte
    {
        Manual = 1,

        Campaign = 2,

        ManagerStore = 3,

        PriceTable = 4,

        Loyalty = 5,

        EcommerceDiff = 6
    }

    public enum SaleEventTypeEnum : byte
    {
        VendaConfirmada = 1,
        VendaCancelada = 2,
    }

    /// <summary>
    /// The declaration order does not follow the numbers. Sorted by value, as Enum.GetValues
    /// returns them, the order is Novo 1, EmAndamento 2, Suspenso 3, PreVendaIntegrada 4, Concluido
    /// 5, Cancelado 101, Finalizado 255. A range test such as state &gt;= Concluido is therefore
    /// true for Cancelado and Finalizado as well.
    /// </summary>
    public enum SaleStateEnum : byte
    {
        Novo = 1,

        EmAndamento = 2,

        Concluido = 5,

        Cancelado = 101,

        Suspenso = 3,

        PreVendaIntegrada = 4,

        /// <summary>
        /// 255 is byte.MaxValue, so no member can have a higher value than this one.
        /// </summary>
        Finalizado = 255,
    }

    public enum SaleTypeEnum : byte
    {
        Venda = 1,

        Troca = 2,

        Devolucao = 3,

        PreVenda = 4,

        Servico = 5
    }

    public enum ScheduleOriginTypeEnum : byte
    {
        Redistribution = 1,
    }

    public enum SegmentationConcatenatorEnum : byte
    {
        And = 1,

        Or = 2,
    }

    public enum SegmentationConditionTypeEnum : byte
    {
        Registrations = 1,

        Events = 2
    }

    public enum SegmentationDataBaseTypeEnum : byte
    {
        Static = 0,

        Dynamic = 1
    }

    /// <summary>
    /// Value 3 is not assigned: ExactlyOnDate is 1, DidNotOccurOnDate is 2, and the next member is
    /// 4. Casting 3 to this type produces an unnamed value. The int and double variants of the
    /// comparisons have separate, adjacent codes.
    /// </summary>
    public enum SegmentationOperatorEnum : byte
    {
        ExactlyOnDate = 1,

        DidNotOccurOnDate = 2,

        OnOrBeforeTheDate = 4,

        OnOrAfterTheDate = 5,

        BeforeTheDate = 6,

        AfterTheDate = 7,

        BetweenTheDates = 8,

        ItsTheSameAsToString = 9,
        ItsNotTheSameAsToString = 10,

        BiggerThenToInt = 11,
        BiggerThenToDouble = 12,

        LessThanOrEqualToInt = 13,
        LessThanOrEqualToDouble = 14,

        BetweenToInt = 15,
        BetweenToDouble = 16,


        Contains = 17,

        DoesNotContain = 18,


        ItsTheSameAsToInt = 19,

        ItsTheSameAsToDouble = 20,

        ItsTheSameAsToBoolean = 21,

        ItsNotTheSameAsToInt = 22,

        ItsNotTheSameAsToDouble = 23,

        ItsNotTheSameAsToBoolean = 24,

        GreaterThanOrEqualToInt = 25,

        GreaterThanOrEqualToDouble = 26,

        LessThanToInt = 27,

        LessThanToDouble = 28,

        ItsTheSameAsToEnum = 29,

        ItsNotTheSameAsToEnum = 30,

        ExactlyOnDayAndMonth = 31,

        BetweenToDayAndMonth = 32,

        BirthdaysOfTheDay = 33,

        BirthdaysOfTheWeek = 34,

        BirthdaysOfTheMonth = 35,
    }

    public enum SegmentationParameterEnum : byte
    {
        Name = 1,

        MaritalStatus = 2,

        BirthDate = 3,

        Email = 4,

        Gender = 5,

        Country = 6,

        State = 7,

        ZipCode = 8,

        City = 9,

        CustomerCategory = 10,

        RegistrationDate = 11,

        CustomerTags = 12,

        HasRegisteredEmail = 13,

        HasRegisteredCellphone = 14,

        HasRegisteredTelephone = 15,

        Bought_X_NumberOfPartsOnFirstPurchase = 16,

        TotalAmountSpentOnTheBrand = 17,

        DateOfLastPurchase = 18,

        BoughtFromCategory = 19,

        AverageTicket = 20,

        NumberOfPurchases = 21,

        Bought_X_NumberOfPartsInLastPurchase = 22,

        PurchasedInTheLast_X_Days = 23,

        Bought_X_Real_OnFirstPurchase = 24,

        Bought_X_Real_OnLastPurchase = 25,

        DateOfFirstPurchase = 26,

        LoyaltyCategory = 27,

        Store = 28,

        PurchasedAtLeast_X_TimesFromTheBrand = 29,

        Bought_Product_X = 30,

        PurchasedAtLeastOnce = 31,

        BalanceInLoyaltyPoints = 32,

        BalanceInLoyaltyCashback = 33,

        CustomFields = 34,

        Document = 35,
    }

    public enum SendTypeEnum : byte
    {
        /// <summary>
        /// Trigger (1) is declared after Schedule (2), so sorting by value puts Trigger first.
        /// Neither member is 0.
        /// </summary>
        Schedule = 2,

        Trigger = 1,

        Galritec = 3,
    }

    public enum SourceApplicationEnum : byte
    {
        Desktop = 1,
        AndroidSalesman = 2,
        AndroidPreSale = 3,
        AndroidCustomer = 4,
        IOSSalesman = 5,
        IOSCustomer = 6,

        /// <summary>
        /// Values 7 and 8 are not assigned. The numbers jump from IOSCustomer at 6 to Poynt at 9.
        /// </summary>
        Poynt = 9,
        BeltaroPOS = 10,
        BeltaroMobile = 11,
        Microvix = 12,
        Degust = 13,
        SoftPharna = 14,
    }

    /// <summary>
    /// The codes fall into separate bands: 1 to 10, then 21, 101, and 201 to 204. They are not
    /// declared in numeric order, because SalesDetail and the members after it (7 to 10) come after
    /// the 200s.
    /// </summary>
    public enum StatisticsOperationEnum : byte
    {

        ProgramBalance = 1,

        ProgramStatement = 2,

        CampaignStatement = 3,

        CampaignDetail = 4,

        CampaignStatementItem = 5,

        CampaignEligibility = 6,

        CustomerUpdateInfo = 21,

        QueryEcommerce = 101,

        ClientData = 201,

        PosData = 202,

        PosBatchUpload = 203,

        ClientDataV2 = 204,

        SalesDetail = 7,

        CampaignLinkActivation = 8,

        LoyaltyDetail = 9,

        LoyaltyExpirationDetail = 10,
    }

    public enum StatusTrackingEnum : byte
    {
        Delivered = 1,
        Opened = 2,
        Clicked = 3,
        Bounces = 4,
        Spam = 5,
        Respondido = 6,
    }

    public enum StoreRedeemModelEnum : byte
    {
        Desconto = 1,
        Pagamento = 2,
        Produto = 3,
    }

    public enum StoreRedeemRuleEnum
    {
        TodasAsLojas = 0,
        LojaOrigem = 1,
        LojasMesmoGrupo = 2,
    }

    public enum StoreRequestTypeEnum : byte
    {
        OmniCluster = 1,
        StoreOmniCluster = 2,
        StorePreSale = 3,
        Ecommerce = 4
    }

    /// <summary>
    /// None is 0, so the default value of this type means no target.
    /// </summary>
    public enum StoreTargetTypeEnum : byte
    {
        None = 0,

        Franchise = 1,

        StoreGrouping = 2,

        Store = 3,
    }

    public enum StoreTerminalTypeEnum : byte
    {
        Venda = 1,
        PreVenda = 2,
        Todos = 3,
    }

    public enum SyncBatchDirectionEnum : byte
    {
        CloudToStore = 1,
        StoreToCloud = 2,
        CloudToErp = 3,
        ErpToCloud = 4,
    }

    /// <summary>
    /// Codes are grouped in bands: 1 to 5, 11 to 15, 21, 31 to 36, and 41. Members 31 to 36 carry
    /// the same names as StatisticsOperationEnum members 1 to 6 with a "Statistics" prefix, and
    /// each value is 30 higher; for example, StatisticsCampaignDetail is 34 and CampaignDetail is
    /// 4.
    /// </summary>
    public enum SyncBatchTypeEnum : byte
    {
        StoreSale = 1,
        StoreTerminal = 2,
        StoreInventory = 3,
        StoreCustomer = 4,
        StoreData = 5,

        ErpCustomer = 11,
        ErpProduct = 12,
        ErpSale = 13,
        ErpInventory = 14,
        ErpEcommerceInventory = 15,

        LogEntry = 21,

        // Estatísticas
        StatisticsProgramBalance = 31,
        StatisticsProgramStatement = 32,
        StatisticsCampaignStatement = 33,
        StatisticsCampaignDetail = 34,
        StatisticsCampaignStatementItem = 35,
        StatisticsCampaignEligibility = 36,

        EcommerceRequest = 41,
    }

    /// <summary>
    /// Pending is 0, so a freshly created value of this type reads as Pending.
    /// </summary>
    public enum SyncPackageStatus : byte
    {
        Pending = 0,
        Processing = 1,
        Finished = 2,
        Error = 3,
    }

    public enum SyncPackageType : byte
    {
        Customer = 1,
        Product = 2,
        Sale = 3,
    }

    public enum SyncRowInfoStatusEnum : byte
    {
        Pendente = 1,
        Processado = 2,
        Finalizado = 3,
        Todos = 0,
    }

    /// <summary>
    /// Value 3 is not assigned. Customer is 2 and CashManagement is 4.
    /// </summary>
    public enum SyncRowTypeInfoEnum : byte
    {
        Sale = 1,
        Customer = 2,
        CashManagement = 4,
        Inventory = 5,
        FiscalDocument = 6,
        FiscalDocumentTax = 7,
        StoreMovement = 8,
        TerminalMovement = 9,
        TerminalMovementDocument = 10,
        TerminalMovementValidation = 11
    }

    public enum SyncStatusEnum : byte
    {
        Pending = 0,
        Success = 1,
        Failed = 2
    }

    public enum TailoringOrderStatusEnum : byte
    {
        Criada = 1,
        AguardandoColetaPrestador = 2,
        ColetadaPeloPrestador = 3,
        RecebidaPeloPrestador = 4,
        EmExecucao = 5,
        AguardandoRetornoLoja = 6,
        EnviadaPeloPrestador = 7,
        RecebidaPelaLoja = 8,
        AguardandoCliente = 9,
        Concluida = 10,
    }

    public enum TargetEnum : byte
    {
        Consumidor = 1,
        ValeCredito = 4,
        CashbackVoucher = 5,
    }

    public enum TenantLoadTypeEnum : byte
    {
        Customer = 1,
        Product = 2,
        Sale = 3,
        Inventory = 4,
        Statistics = 5,
        Ecommerce = 6,
        EcommerceInventory = 7,
        LogEntry = 8,
        PosBatchUpload = 9,
        EcommerceStatus = 10,
        Salesman = 11,
        Store = 12,
        CampaignGrouping = 13,
        DiscountReason = 14,
    }

    public enum TenantScheduleItemTypeEnum : byte
    {
        Aniversariante = 1,
        MesesSemCompra = 2,
        Campanha = 3,
        PontosAExpirar = 4,
        Manual = 5,
        ConsentimentoLGPD = 6,
        CashbackAExpirar = 7,
        Welcome = 8,
        CarrinhoDeCompraAbandonado = 9,
        Segmentacao = 10
    }

    public enum TenantSegmentTypeEnum : byte
    {
        Moda = 1,

        Farma = 2,

        Food = 3,

        Posto = 4,
    }

    public enum TenantTypeEnum : byte
    {
        Admin = 1,
        Varejista = 2,
        Consumidor = 3,
    }

    /// <summary>
    /// This type is separate from TransactionTypeEnum below. The two share no conversion, so a
    /// value of one cannot be used as the other without an explicit cast.
    /// </summary>
    public enum TransactionType : byte
    {
        Credito = 1,
        Debito = 2,
    }

    public enum TransactionTypeEnum : byte
    {
        Venda = 1,
        Devolucao = 2,
        Campanha = 3,
        Transferencia = 4,
        Manual = 5,
        SaldoInicial = 6,
        ResgateOffline = 7,
        Ajuste = 8,
        ResgateEcommerce = 9,
        ValeCredito = 10,
        PontosAdicionais = 11,
        AlteracaoVencimento = 12,
        ValePresente = 13,
        CreditoEcommerce = 14,
        CreditoApp = 15,
        ResgateApp = 16,
        CreditoCashbackVoucher = 17,
        ResgateCashbackVoucher = 18,
    }

    /// <summary>
    /// Monetario is 0, so it is the default value of this type.
    /// </summary>
    public enum UnitTypeEnum : byte
    {
        Monetario = 0,

        Percentual = 1,

        Quantidade = 2
    }

    public enum UpdateCategoryModelEnum : byte
    {
        FimDia = 1,
        DuranteVenda = 2
    }

    /// <summary>
    /// The int backing is written out explicitly, although int is already what an enum uses when no
    /// type is given.
    /// </summary>
    public enum ValueDataTypeEnum : int
    {
        Int = 1,
        String = 2,
        Bool = 3,
        Decimal = 4,
        Byte = 5,
        Datetime = 6
    }

    /// <summary>
    /// Values run from 1 to 7. System.DayOfWeek numbers its days from 0 to 6, so a direct cast
    /// between the two types is off by one; for example, DayOfWeek value 6 cast to this type lands
    /// on the member numbered 6, not 7.
    /// </summary>
    public enum WeekDayEnum : int
    {
        Domingo = 1,
        Segunda = 2,
        Terca = 3,
        Quarta = 4,
        Quinta = 5,
        Sexta = 6,
        Sabado = 7,
    }
}
