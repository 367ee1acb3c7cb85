/*
 * Tenant models for the request and result sides, each holding an id, a name, an active flag, an
 * optional parent tenant id and collections of program transactions and sales. Neither type
 * creates its collections, so they are null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class TenantRequest : GalritecApiResult
    {
        private int _Id;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _Name;

        public string Name { get => _Name; set => SetProperty(ref _Name, value); }

        private bool _Active;

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        /// <summary>
        /// ParentTenantId is nullable, so a tenant can be held without a parent id, while Id itself
        /// cannot be null.
        /// </summary>
        private int? _ParentTenantId;

        public int? ParentTenantId { get => _ParentTenantId; set => SetProperty(ref _ParentTenantId, value); }

        /// <summary>
        /// On the request side, ProgramTransaction and Sale are not JsonIgnored, so whatever they
        /// hold is serialized along with the tenant.
        /// </summary>
        private ObservableCollection<ProgramTransactionRequest> _ProgramTransaction;

        public ObservableCollection<ProgramTransactionRequest> ProgramTransaction { get => _ProgramTransaction; set => SetProperty(ref _ProgramTransaction, value); }

        private ObservableCollection<SaleRequest> _Sale;

        public ObservableCollection<SaleRequest> Sale { get => _Sale; set => SetProperty(ref _Sale, value); }


    }

    public class TenantResult : GalritecApiResult
    {
        private int _Id;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _Name;

        public string Name { get => _Name; set => SetProperty(ref _Name, value); }

        private bool _Active;

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        private int? _ParentTenantId;

        public int? ParentTenantId { get => _ParentTenantId; set => SetProperty(ref _ParentTenantId, value); }

        private ObservableCollection<ProgramTransactionResult> _ProgramTransaction;

        /// <summary>
        /// The result side keeps both collections out of JSON, so deserializing a TenantResult
        /// leaves them null unless code assigns them, and serializing one does not write them.
        /// </summary>
        [JsonIgnore()]
        public ObservableCollection<ProgramTransactionResult> ProgramTransaction { get => _ProgramTransaction; set => SetProperty(ref _ProgramTransaction, value); }

        private ObservableCollection<SaleResult> _Sale;

        [JsonIgnore()]
        public ObservableCollection<SaleResult> Sale { get => _Sale; set => SetProperty(ref _Sale, value); }


        public TenantResult()
        {
        }
    }
}
