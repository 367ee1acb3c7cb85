/*
 * Holds the application's Quartz scheduler together with slots for the job and trigger of each
 * integration task. Constructing Scheduler constructs a ProcessScheduler, which fetches the
 * default Quartz scheduler and starts it at once, blocking on Quartz's async calls. The job and
 * trigger properties are plain storage; nothing in this class creates, schedules or removes them.
 * Logging goes to TrackingLog under a fixed category.
 */
using System;
using System.Data.SqlClient;
using Galritec.Cloud.Model;
using Galritec.ServiceClient;
using Galritec.Shared;
using Quartz;
using Quartz.Impl;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.Diagnostics;
using System.Windows;

namespace Galritec.Integrador.Framework
{
    public class Scheduler
    {
        public Scheduler()
        {
            // Merely creating a Scheduler therefore starts Quartz.
            this.Process = new ProcessScheduler();
        }

        private ProcessScheduler _Process;
        public ProcessScheduler Process
        {
            get
            {
                return _Process;
            }
            set
            {
                _Process = value;
            }
        }

        public class ProcessScheduler : IDisposable
        {
           public ProcessScheduler()
            {
                // Blocks the calling thread on the async factory and start calls. From here on,
                // the scheduler fires any trigger added to it.
                _Scheduler = StdSchedulerFactory.GetDefaultScheduler().Result;
                _Scheduler.Start().Wait();
                // Starts empty and is not attached to any job detail by this class.
                _JobMap = new JobDataMap();
            }        

            private IScheduler _Scheduler;
            private JobDataMap _JobMap;

            /// <summary>
            /// The setter swaps the whole map; anything holding the old map keeps the old instance.
            /// </summary>
            public JobDataMap JobMap
            {
                get
                {
                    return _JobMap;
                }
                set
                {
                    _JobMap = value;
                }
            }

            /// <summary>
            /// Setting this replaces the scheduler reference without shutting down the previous
            /// one.
            /// </summary>
            public IScheduler Scheduler
            {
                get
                {
                    return _Scheduler;
                }
                set
                {
                    _Scheduler = value;
                }
            }

            /// <summary>
            /// Each job detail below has a matching trigger property; assigning them does not
            /// register anything with _Scheduler.
            /// </summary>
            private IJobDetail _CustomerJob;
            public IJobDetail CustomerJob 
            {
                get
                {
                    return _CustomerJob;
                }
                set
                {
                    _CustomerJob = value;
                }
            }

            /// <summary>
            /// Like every trigger slot here, this is null until a caller assigns one.
            /// </summary>
            private ITrigger _CustomerTrigger;
            public ITrigger CustomerTrigger 
            {
                get
                {
                    return this._CustomerTrigger;
                }
                set
                {
                    this._CustomerTrigger = value;
                }
            }

            private IJobDetail _ProductJob;
            public IJobDetail ProductJob 
            {
                get
                {
                    return _ProductJob;
                }
                set
                {
                    _ProductJob = value;
                }
            }

            private ITrigger _ProductTrigger;
            public ITrigger ProductTrigger 
            {
                get
                {
                    return _ProductTrigger;
                }
                set
                {
                    _ProductTrigger = value;
                }
            }

            private IJobDetail _SaleJob;
            public IJobDetail SaleJob
            {
                get
                {
                    return _SaleJob;
                }
                set
                {
                    _SaleJob = value;
                }
            }

            private ITrigger _SaleTrigger;
            public ITrigger SaleTrigger 
            {
                get
                {
                    return _SaleTrigger;
                }
                set
                {
                    _SaleTrigger = value;
                }
            }

            private IJobDetail _InventoryJob;
            public IJobDetail InventoryJob 
            {
                get
                {
                    return _InventoryJob;
                }
                set
                {
                    _InventoryJob = value;
                }
            }

            private ITrigger _InventoryTrigger;
            public ITrigger InventoryTrigger 
            {
                get
                {
                    return _InventoryTrigger;
                }
                set
                {
                    _InventoryTrigger = value;
                }
            }

            private IJobDetail _StatisticsJob;
            public IJobDetail StatisticsJob 
            {
                get
                {
                    return _StatisticsJob;
                }
                set
                {
                    _StatisticsJob = value;
                }
            }

            private ITrigger _StatisticsTrigger;
            public ITrigger StatisticsTrigger 
            {
                get
                {
                    return _StatisticsTrigger;
                }
                set
                {
                    _StatisticsTrigger = value;
                }
            }

            private IJobDetail _EcommerceSyncJob;
            public IJobDetail EcommerceSyncJob 
            {
                get
                {
                    return _EcommerceSyncJob;
                }
                set
                {
                    _EcommerceSyncJob = value;
                }
            }

            private ITrigger _EcommerceSyncTrigger;
            public ITrigger EcommerceSyncTrigger 
            {
                get
                {
                    return _EcommerceSyncTrigger;
                }
                set
                {
                    _EcommerceSyncTrigger = value;
                }
            }

            private IJobDetail _EcommerceUploadJob;
            public IJobDetail EcommerceUploadJob 
            {
                get
                {
                    return _EcommerceUploadJob;
                }
                set
                {
                    _EcommerceUploadJob = value;
                }
            }

            private ITrigger _EcommerceUploadTrigger;
            public ITrigger EcommerceUploadTrigger 
            {
                get
                {
                    return _EcommerceUploadTrigger;
                }
                set
                {
                    _EcommerceUploadTrigger = value;
                }
            }

            /// <summary>
            /// Waits for Quartz's Start task; the constructor has already started the scheduler
            /// once.
            /// </summary>
            public void Start()
            {
                _Scheduler.Start().Wait();
            }

            public void StopScheduler()
            {
                // Shutdown without arguments does not wait for running jobs to finish. A Quartz
                // scheduler that has been shut down cannot be started again, so a later Start
                // fails.
                _Scheduler.Shutdown().Wait();
            }

            public void Dispose()
            {
                // Only suppresses finalization; the scheduler is not shut down here, so stopping
                // it takes a StopScheduler call.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Every entry is logged under the GalritecService category.
        /// </summary>
        public void SaveLogTracking(string pValue)
        {
            TrackingLog.SaveLog(TrackingLog.TypeClassIntegrador.GalritecService, pValue);
        }

        /// <summary>
        /// Has no body; the Quartz scheduler is started and stopped only through Process.
        /// </summary>
        public void StartSchedule()
        {

        }

        public void StopScheduler()
        {

        }
    }
}
