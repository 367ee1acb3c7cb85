/*
 * Data shapes for Conecta service entries: ConectaServiceRequest carries one service's settings
 * and state flags, and ConectaServiceResult mirrors it for the returning side.
 * ConectaServiceUploadRequest extends the request with a host and an attempt count, and
 * ServiceConfigurationRequest groups a list of service requests under one store document. Every
 * property stores into a private field through the base class's SetProperty, and none of these
 * classes validates what is assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using Galritec.Framework;
using static Galritec.Framework.GalritecEnum;

namespace Galritec.Model
{
    public class ConectaServiceRequest : GalritecApiResult
    {
        /// <summary>
        /// Id is a byte, so it holds only 0 to 255; assigning an int needs an explicit cast, which
        /// wraps larger values in an unchecked context.
        /// </summary>
        private byte _Id;

        public byte Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _ServiceName;

        public string ServiceName { get => _ServiceName; set => SetProperty(ref _ServiceName, value); }

        private string _Description;

        public string Description { get => _Description; set => SetProperty(ref _Description, value); }

        /// <summary>
        /// The three timestamps are nullable, so an unset time reads as null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _StartedDateTime;

        public DateTime? StartedDateTime { get => _StartedDateTime; set => SetProperty(ref _StartedDateTime, value); }

        private DateTime? _ForceDateTime;

        public DateTime? ForceDateTime { get => _ForceDateTime; set => SetProperty(ref _ForceDateTime, value); }

        private DateTime? _LastStopDateTime;

        public DateTime? LastStopDateTime { get => _LastStopDateTime; set => SetProperty(ref _LastStopDateTime, value); }

        private bool _Interrupt;

        public bool Interrupt { get => _Interrupt; set => SetProperty(ref _Interrupt, value); }

        /// <summary>
        /// EmployeeId is a plain int here, so an unset value reads as 0, whereas
        /// ConectaServiceResult uses int? and can carry null; copying a null result value into a
        /// request needs a chosen default.
        /// </summary>
        private int _EmployeeId;

        public int EmployeeId { get => _EmployeeId; set => SetProperty(ref _EmployeeId, value); }

        private int _Timeout;

        public int Timeout { get => _Timeout; set => SetProperty(ref _Timeout, value); }

        private bool _Inactive;

        public bool Inactive { get => _Inactive; set => SetProperty(ref _Inactive, value); }

        private bool _InProcess;

        public bool InProcess { get => _InProcess; set => SetProperty(ref _InProcess, value); }

        private ConectaServiceTypeEnum _Type;

        public ConectaServiceTypeEnum Type { get => _Type; set => SetProperty(ref _Type, value); }

        public ConectaServiceRequest()
        {

        }
    }

    public class ConectaServiceResult : GalritecApiResult
    {
        private byte _Id;

        public byte Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _ServiceName;

        public string ServiceName { get => _ServiceName; set => SetProperty(ref _ServiceName, value); }

        private string _Description;

        public string Description { get => _Description; set => SetProperty(ref _Description, value); }

        private DateTime? _StartedDateTime;

        public DateTime? StartedDateTime { get => _StartedDateTime; set => SetProperty(ref _StartedDateTime, value); }

        private DateTime? _LastStopDateTime;

        public DateTime? LastStopDateTime { get => _LastStopDateTime; set => SetProperty(ref _LastStopDateTime, value); }

        private DateTime? _ForceDateTime;

        public DateTime? ForceDateTime { get => _ForceDateTime; set => SetProperty(ref _ForceDateTime, value); }

        private bool _Interrupt;

        public bool Interrupt { get => _Interrupt; set => SetProperty(ref _Interrupt, value); }

        private int? _EmployeeId;

        public int? EmployeeId { get => _EmployeeId; set => SetProperty(ref _EmployeeId, value); }

        private int _Timeout;

        public int Timeout { get => _Timeout; set => SetProperty(ref _Timeout, value); }

        private bool _Inactive;

        public bool Inactive { get => _Inactive; set => SetProperty(ref _Inactive, value); }

        /// <summary>
        /// FirstAccess exists only on the result type and has no counterpart in
        /// ConectaServiceRequest, so it is dropped when copying a result into a request.
        /// </summary>
        private bool _FirstAccess;

        public bool FirstAccess { get => _FirstAccess; set => SetProperty(ref _FirstAccess, value); }

        private bool _InProcess;

        public bool InProcess { get => _InProcess; set => SetProperty(ref _InProcess, value); }


        public ConectaServiceResult()
        {

        }
    }

    /// <summary>
    /// Inherits every field of ConectaServiceRequest, including its byte Id and int EmployeeId, and
    /// can be passed wherever a ConectaServiceRequest is expected.
    /// </summary>
    public class ConectaServiceUploadRequest : ConectaServiceRequest
    {
        private string _HostServer;

        public string HostServer { get => _HostServer; set => SetProperty(ref _HostServer, value); }

        private int _Attempt;

        public int Attempt { get => _Attempt; set => SetProperty(ref _Attempt, value); }

        public ConectaServiceUploadRequest()
        {

        }
    }

    public class ServiceConfigurationRequest : GalritecApiResult
    {
        private String _StoreDocument;

        public String StoreDocument { get => _StoreDocument; set => SetProperty(ref _StoreDocument, value); }

        /// <summary>
        /// Service is not created by the constructor and stays null until assigned, so callers must
        /// assign a collection before adding entries or iterating it.
        /// </summary>
        private ObservableCollection<ConectaServiceRequest> _Service;

        public ObservableCollection<ConectaServiceRequest> Service { get => _Service; set => SetProperty(ref _Service, value); }


        public ServiceConfigurationRequest()
        {

        }
    }
}
