/*
 * Declares the model's fixed sets of named codes for statuses, types, operators and options, each
 * as a plain enum whose members all carry explicitly written numbers. Most are backed by byte, one
 * by short and several by the default int, so the allowed range differs from enum to enum. None
 * carries Flags, so each value is a single choice and not a bit set. The using supplies the
 * Display attribute placed on LoyaltyOptInEnum. Many enums start at 1 or declare no members, so
 * their default value 0 has no name.
 */
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
        /// <summary>
        /// Numbering starts at 1, so default(ActivationRecurrenceEnum) is 0, which names no member.
        /// A field that was never set therefore holds that unnamed 0, not Nenhuma. Because every
        /// number is written out, reordering members keeps their values, while changing a number
        /// changes what any stored number maps to.
        /// </summary>
        public enum ActivationRecurrenceEnum : byte
        {
            Nenhuma = 1,
            Diaria = 2,
            Semanal = 3,
            Mensal = 4,
            Anual = 5,
            Semestral = 6,
            Trimestral = 7
        }

        /// <summary>
        /// Backed by byte, so each member must lie between 0 and 255. Casting a number such as 9
        /// still compiles and runs but names no member, so raw input needs Enum.IsDefined to be
        /// checked.
        /// </summary>
        public enum BenefitBehaviorEnum : byte
        {
            ConcederTodos = 1,
            MaiorBeneficio = 2,
            MenorBeneficio = 3,
            OrdemRegistro = 4
        }

        public enum BlackListTypeEnum : byte
        {
            Customer = 1,
            Product = 2
        }

        public enum CampaignRoundTypeEnum : byte
        {
            ManterValor = 1,
            PraMaior = 2,
            PraMenor = 3,
            Matematico = 4
        }

        public enum ComparisonRuleOperatorEnum : byte
        {
            MenorOuIgual = 1,
            Menor = 2,
            Igual = 3,
            Maior = 4,
            MaiorOuIgual = 5,
            Diferente = 6
        }

        public enum ConflictBehaviorEnum : byte
        {
            AtivarTodas = 1,
            AtivarMaior = 2,
            AtivarMenor = 3,
            PerguntarOperador = 4
        }

        public enum CreditModelEnum : byte
        {
            Venda = 1,
            Valor = 2
        }

        public enum CustomerActivationTypeEnum : byte
        {
            Item = 1,
            Venda = 2
        }

        public enum CustomerRuleIntegrationTypeEnum : byte
        {
            /// <summary>
            /// Nenhum takes 0, so a new or defaulted value of this enum is Nenhum.
            /// </summary>
            Nenhum = 0,
            Oab = 1
        }

        public enum DataOriginTypeEnum : byte
        {
            Zenratix = 1,
            SmartSales = 2
        }

        /// <summary>
        /// The documented behaviours start at 1, so the default value 0 matches none of them.
        /// </summary>
        public enum ExchangeBehaviorEnum : byte
        {
            /// <summary>
            /// Não ativa campanhas da nova mercadoria
            /// </summary>
            NaoAtivaCampanha = 1,

            /// <summary>
            /// Ativa campanha com o preço efetivo em que foram compradas as mercadorias
            /// </summary>
            AtivaComPrecoEfetivo = 2,

            /// <summary>
            /// Ativa campanha com o preço original da mercadoria que foi devolvida
            /// </summary>
            AtivaComPrecoOriginal = 3,

            /// <summary>
            /// Ativa campanha mesmo que a regra de devolução não a desative, mantendo o preço atual da mesma
            /// </summary>
            AtivaComPrecoAtual = 4
        }

        public enum FirstLogonLocationEnum : byte
        {
            Galritec = 1,
            POS = 2,
            Ecommerce = 3,
            Mobile = 4,
            Todos = 5
        }

        /// <summary>
        /// Numbering begins at 8, so 0 through 7 are unnamed. The default value, or a cast from any
        /// smaller number, yields a value that is not defined.
        /// </summary>
        public enum GiftListTypeEnum : byte
        {          
            ChaBar = 8,
            ChaCozinha = 9,
            ListaCasamento = 10,
            ListaPresentes = 11,
            ListaCasamentoCredito = 12
        }

        public enum InformationTypeEnum : byte
        {
            /// <summary>
            /// Starts at 0, so an unset value of this enum reads as CodigoProduto.
            /// </summary>
            CodigoProduto = 0,
            CodigoSKU = 1,
            CodigoNCM = 2,
            CodigoReferencia = 3,
            Categoria = 4,
            Agrupamento = 5
        }

        public enum IntegrationTypeEnum : byte
        {
            UploadProduct = 1,
            UploadCustomer = 2,
            UploadStore = 3,
            UploadSale = 4,
            UploadInventory = 5,
            EcommerceProduct = 6
        }

        /// <summary>
        /// Backed by short, two bytes wide, unlike the byte-backed enums around it. Storing its
        /// value in a byte needs an explicit cast.
        /// </summary>
        public enum IntegratorFrequencyTypeEnum : short
        {
            Manha = 1,
            Tarde = 2,
            Noite = 3
        }

        /// <summary>
        /// No base type is given, so it is int-backed, and Nenhum = 0 is its default value.
        /// </summary>
        public enum IntegratorLstOptMultiCompanyEnum
        {
            Nenhum = 0,
            Empresa = 1,
            Rede = 2
        }

        public enum InventoryStatusEnum : byte
        {
            EmAndamento = 1,
            Suspenso = 2,
            Concluido = 3,
            Finalizado = 4
        }

        public enum InventoryTypeEnum : byte
        {
            Entrada = 1,
            Saida = 2,
            Inventario = 3,
            Remessa = 4,
            RetornoRemessa = 5
        }

        public enum ItemSaleTypeEnum : byte
        {
            Product = 1,
            GiftCard = 2,
            Service = 3,
            EcommerceProduct = 4
        }

        public enum JobEnum : byte
        {
            Diretor = 1,
            Supervisor = 2,
            Gerente = 3,
            Vendedor = 4,
            Caixa = 5,
            Backoffice = 6
        }

        public enum LabelResponseTypeEnum : byte
        {
            Positivo = 1,
            Negativo = 2,
            Neutro = 3
        }

        public enum LegalBasisTypeEnum
        {
            Consentimento = 1,
            CumprimentoDeObrigacaoLegalOuRegulatoria = 2,
            ExecucaoDePoliticasPublicas = 3,
            RealizacaoDeEstudosPorOrgaoDePesquisa = 4,
            ExecucaoOuCriacaodeContrato = 5,
            ExercicioRegularDeDireitos = 6,
            ProtecaoDaVida = 7,
            TutelaDaSaude = 8,
            LegitimoInteresse = 9,
            ProtecaoDoCredito = 10,
            /// <summary>
            /// Declared last but valued 0, so any unset field of this enum holds SemBaseLegal.
            /// Enum.GetValues, which sorts by value, lists it first.
            /// </summary>
            SemBaseLegal = 0
        }

        /// <summary>
        /// Input = 0 is the default, so an unset direction reads as Input.
        /// </summary>
        public enum LoadDirectionEnum : byte
        {
            Input = 0,
            Output = 1,
            Void = 2
        }

        /// <summary>
        /// Opened = 0 is the default status of a new value.
        /// </summary>
        public enum LogEntryStatusErrorEnum : byte
        {
            Opened = 0,
            InAnalise = 1,
            InDevelopement = 2,
            ToDeploy = 3,
            Closed = 4
        }

        public enum LogSeverityEnum : byte
        {
            /// <summary>
            /// Default = 0 is the value an unset severity holds.
            /// </summary>
            Default = 0,
            Low = 1,
            Normal = 2,
            Medium = 3,
            High = 4
        }

        public enum LogTypeEnum : byte
        {
            Exception = 1,
            Transaction = 2,
            Process = 3,
            ApplicationError = 4,
            DatabaseError = 5,
            Trace = 6,
            Enter = 7,
            Exit = 8,
            ServiceClient = 9,
            ServiceClientError = 10,
            ServiceThread = 11,
            DatabaseSync = 12,
            Paperless = 13
        }

        public enum LoyaltyOptInEnum : byte
        {
            [Display(Name = "Todos")]
            All = 0,
            [Display(Name = "Fidelizado")]
            Loyalty = 1,
            [Display(Name = "Desfidelizado")]
            Disloyal = 2,
            [Display(Name = "Não Fidelizado")]
            NonLoyal = 3
        }

        public enum LoyaltyProgramActionType : byte
        {
            Create = 1,
            Edit = 2
        }

        /// <summary>
        /// Outros = 0 is the default, so an unset marital state reads as Outros.
        /// </summary>
        public enum MaritalStateEnum : byte
        {
            Outros = 0,
            Solteiro = 1,
            Casado = 2,
            Divorciado = 3,
            Viuvo = 4
        }

        public enum MessageDistributionModeEnum : byte
        {
            FranchisorOnly = 1,
            EqualDistribution = 2
        }

        public enum MessageTypeEnum
        {
            AuditoriaVenda = 1,
            AuditoriaDevolucao = 2,
            LojaSemVenda = 3,
            BaixaAdesaoPrograma = 4,
            TempoProcessamento = 5,
            DesvioPontuacao = 6,
            DesvioResgate = 7
        }

        public enum MissionInactivationTypeEnum : byte
        {
            InformationInvalid = 1,
            ChangeRules = 2,
            EngagementLow = 3,
            Others = 4
        }

        public enum MissionStatusTypeEnum : byte
        {
            Active = 1,
            PeriodEnded = 3,
            /// <summary>
            /// Scheduled is declared after PeriodEnded but holds 2. Enum.GetValues therefore
            /// returns Active, Scheduled, PeriodEnded, Inactive, in value order and not in
            /// declaration order.
            /// </summary>
            Scheduled = 2,
            Inactive = 4
        }

        public enum ModuleTypeEnum : byte
        {
            Campaign = 1,
            Loyalty = 2,
            Flash = 3,
            Vitrine = 4,
            Boomerang = 5,
            Conecta = 6,
            Lgpd = 7,
            ViewLgpd = 8,
            SyncPackage = 9,
            BonusReview = 10,
            Analytics = 11,
            Api = 12,
            WebHook = 13,
            MultiSeller = 14,
            OmniCampaign = 15,
            SmartSales = 16
        }

        public enum MonitoringStatusIntegradorEnum : byte
        {
            PendenteDeAtivacao = 1,
            EmProcessamento = 2,
            SemComunicacaoGalritec = 3
        }

        public enum MotivatorTypeEnum : byte
        {
            /// <summary>
            /// Starts at 0, so an unset motivator reads as TicketMedio.
            /// </summary>
            TicketMedio = 0,
            PecasPorAtendimento = 1,
            MetaDeVendas = 2,
            MetaDeVendasPorProduto = 3,
            TaxaConversao = 4,
            ValorConvertido = 5,
            MetaDeContatos = 6
        }

        public enum MovementTypeEnum : byte
        {
            Abertura = 1,
            Fechamento = 2,
            Entrada = 3,
            Saida = 4
        }

        public enum NetworkTypeEnum : byte
        {
            Email = 1,
            Facebook = 2,
            Instagram = 3,
            Twitter = 4,
            Other = 5
        }

        /// <summary>
        /// The only member is Http = 1, so the default 0 is unnamed.
        /// </summary>
        public enum NotificationType : byte
        {
            Http = 1
        }

        public enum OmniClusterInvoiceTypeEnum : byte
        {
            Venda = 1,
            Saida = 2,
            Entrada =3,
            Remessa = 4
        }

        public enum OmniClusterTypeEnum : byte
        {
            PrimeiraLoja = 1,
            TodasLojas = 2
        }

        public enum OperationEntityTypeEnum
        {
            Insert = 1,
            Update = 2,
            Delete = 3
        }

        /// <summary>
        /// No base type is given, so it is int-backed; the values run from 1 to 15 with no gaps.
        /// </summary>
        public enum OperationtypeEnum
        {
            LINXPOS = 1,
            MICROVIX = 2,
            SETADIGITAL = 3,
            MILLENNIUM = 4,
            DEGUST = 5,
            DMS = 6,
            SOFT = 7,
            BIG = 8,
            ITEC = 9,
            SELLER = 10,
            REZENDE = 11,
            LZT = 12,
            INTERCAMP = 13,
            /// <summary>
            /// The identifier contains non-ASCII letters, which C# allows. ToString and Enum.Parse
            /// use exactly those characters, so parsing "SEM_INTEGRACAO" fails, and any storage by
            /// name must keep the accented form.
            /// </summary>
            SEM_INTEGRAÇÃO = 14,
            TERCEIROS = 15,
        }

        /// <summary>
        /// No base type is given, so it is int-backed, and MaiorQue = 0 is its default value.
        /// </summary>
        public enum OperatorTypeEnum
        {
            MaiorQue = 0,
            MaiorOuIgualA = 1,
            MaiorValor = 2,
            IgualA = 3
        }

        public enum PaperlessMessageTypeEnum : byte
        {
            Configuracao = 1,
            RegistroVenda = 2,
            ConsultaUltimoCupom = 3,
            CancelamentoRegistroVenda = 4,
            ConfiguracaoNumeracao = 5,
            ConsultaDataHoraSefaz = 6,
            ConfiguracaoNumeracaoNFe = 7,
            RegistroVendaNfe = 8
        }

        public enum ParameterCategoryEnum : byte
        {
            /// <summary>
            /// Indefinido = 0 is the default, so an unset category reads as Indefinido.
            /// </summary>
            Indefinido = 0,
            Boomerang = 1,
            Campanha = 2,
            Carga = 3,
            Client = 4,
            Conecta = 5,
            Consumidor = 6,
            Fidelidade = 7,
            FlashDeVendas = 8,
            Integrador = 9,
            BeltaroReviews = 10,
            PDV = 11,
            Responsys = 12,
            Vitrine = 13,
            SmartSales = 14,
            Usuarios = 15,
            Ecommerce = 16
        }

        public enum ParameterSubCategoryEnum : byte
        {
            Sms = 1,
            Dito = 2,
            ValeCredito = 3,
            Zalrivo = 4,
            Atg = 5,
            BeltaroCommerce = 6,
            Split = 7,
            Vtex = 8
        }

        /// <summary>
        /// The values run contiguously from 1 to 11 within the byte range.
        /// </summary>
        public enum PartnerEnum : byte
        {
            Zenvia = 1,
            HotMobile = 2,
            Movile = 3,
            ZenviaMock = 4,
            ElasticEmail = 5,
            ChatCommerce = 6,
            ChatCommerceMock = 7,
            TwilioEmail = 8,
            TwilioEmailMock = 9,
            TwilioWhatsapp = 10,
            TwilioWhatsappMock = 11
        }

        public enum PaymentProviderEnum : byte
        {
            SoftwareExpress = 1,
            Cappta = 2
        }

        /// <summary>
        /// Declares no members, so every value, including the default 0, is unnamed. Casting any
        /// byte yields an instance whose ToString is the number's digits and for which
        /// Enum.IsDefined returns false.
        /// </summary>
        public enum CampaignBenefitTypeEnum : byte
        {
        }

        /// <summary>
        /// Stored as a single-byte code; 0 is "not set" and is left out of JSON.
        /// </summary>
        public enum CampaignTypeEnum : byte
        {
        }

        public enum CodeTypeEnum : byte
        {
            Todos = 0,
            Codigo = 1,
            Sku = 2,
            Referencia = 3
        }

        public enum CommunicationTypeEnum : byte
        {
            SMS = 1,
            Email = 2,
            WhatsApp = 3,
            Phone = 4
        }

        public enum CompanyTypeEnum : byte
        {
            /// <summary>
            /// Brand = 1 is the only member, so the default 0 is unnamed.
            /// </summary>
            Brand = 1
        }

        /// <summary>
        /// Declares no members, so every value it can hold is unnamed.
        /// </summary>
        public enum CustomerAttributeTypeEnum : byte
        {
        }

        public enum CustomerCategoryTypeEnum : byte
        {
            ProgramTransaction = 1,
            CustomerRFM = 2
        }

        public enum CustomerInformationTypeEnum : byte
        {
        }

        /// <summary>
        /// Member names such as DateTime and Byte match type names, but they are always reached as
        /// CustomFieldTypeValue.DateTime, so they do not clash with System.DateTime.
        /// </summary>
        public enum CustomFieldTypeValue : byte
        {
            Int = 1,
            Text = 2,
            DateTime = 3,
            Byte = 4,
            Decimal = 5,
            List = 6
        }

        /// <summary>
        /// Declares no members, so Enum.IsDefined returns false for every byte.
        /// </summary>
        public enum DbTypeEnum : byte
        {
        }

        /// <summary>
        /// Single-byte code; 0 is "not set".
        /// </summary>
        public enum GenderEnum : byte
        {
        }

        /// <summary>
        /// Unlike the other member-less enums here, it has no base type and is therefore
        /// int-backed, so any int value can be cast to it.
        /// </summary>
        public enum StoreRestrictionTypeEnum
        {
        }

}
