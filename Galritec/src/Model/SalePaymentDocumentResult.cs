/*
 * Records the document tied to one sale payment: authorization code and time, the owning payment
 * id, card bin, processor and brand codes, a transaction string, receipt text and an optional TEF
 * payment number. Each setter goes through SetProperty, and the back-reference to
 * SalePaymentResult is kept out of JSON.
 */
using System;
using Newtonsoft.Json;

namespace Galritec.Model {
    public class SalePaymentDocumentResult : GalritecApiResult {
        public long Id {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        /// <summary>
        /// Backing fields here have no access modifier, which C# treats as private, the same as the
        /// explicit private fields in the other models.
        /// </summary>
        long _Id;
        public string AuthorizationCode {
            get => _AuthorizationCode;
            set => SetProperty(ref _AuthorizationCode, value);
        }
        string _AuthorizationCode;
        /// <summary>
        /// Because this is a non-nullable DateTime, an unset value reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime AuthorizationTime {
            get => _AuthorizationTime;
            set => SetProperty(ref _AuthorizationTime, value);
        }
        DateTime _AuthorizationTime;
        public long SalePaymentId {
            get => _SalePaymentId;
            set => SetProperty(ref _SalePaymentId, value);
        }
        long _SalePaymentId;
        public string CardBin {
            get => _CardBin;
            set => SetProperty(ref _CardBin, value);
        }
        string _CardBin;
        public string CardProcessorCode {
            get => _CardProcessorCode;
            set => SetProperty(ref _CardProcessorCode, value);
        }
        string _CardProcessorCode;
        public string CardBrandCode {
            get => _CardBrandCode;
            set => SetProperty(ref _CardBrandCode, value);
        }
        string _CardBrandCode;
        public string PaymentTransaction {
            get => _PaymentTransaction;
            set => SetProperty(ref _PaymentTransaction, value);
        }
        string _PaymentTransaction;
        public string ReceiptContent {
            get => _ReceiptContent;
            set => SetProperty(ref _ReceiptContent, value);
        }
        string _ReceiptContent;
        public int? PaymentNumberTEF {
            get => _PaymentNumberTEF;
            set => SetProperty(ref _PaymentNumberTEF, value);
        }
        int? _PaymentNumberTEF;
        /// <summary>
        /// Excluded from JSON, so after deserialization SalePayment is null and any link back to
        /// the parent payment must be set in code.
        /// </summary>
        [JsonIgnore]
        public SalePaymentResult SalePayment {
            get => _SalePayment;
            set => SetProperty(ref _SalePayment, value);
        }
        SalePaymentResult _SalePayment;
    }
}
