/*
 * Pairs a tenant user with a job type, which has a tenant, a description, a hierarchy level, a job
 * enum and an optional parent id. Each setter passes its backing field by ref to SetProperty from
 * the base class instead of assigning it, so that method runs on every set.
 */
using System;

namespace Galritec.Model
{
    public class TenantUserHierarchyResult : GalritecApiResult
    {
        private TenantUserResult _TenantUser;
        public TenantUserResult TenantUser
        {
            get { return _TenantUser; }
            set { SetProperty(ref _TenantUser, value); }
        }

        private TenantUserJobTypeResult _TenantUserJobType;
        public TenantUserJobTypeResult TenantUserJobType
        {
            get { return _TenantUserJobType; }
            set { SetProperty(ref _TenantUserJobType, value); }
        }
    }

    public class TenantUserJobTypeResult : GalritecApiResult
    {
        private int _TenantId;
        public int TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value); }
        }

        private String _Description;
        public String Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }

        private int _Hierarchy;
        public int Hierarchy
        {
            get { return _Hierarchy; }
            set { SetProperty(ref _Hierarchy, value); }
        }

        private JobEnum _JobType;
        public JobEnum JobType
        {
            get { return _JobType; }
            set { SetProperty(ref _JobType, value); }
        }

        /// <summary>
        /// ParentId is nullable, so a job type can have no parent. Hierarchy is a separate int and
        /// is not checked against ParentId.
        /// </summary>
        private int? _ParentId;
        public int? ParentId
        {
            get { return _ParentId; }
            set { SetProperty(ref _ParentId, value); }
        }
    }
}
