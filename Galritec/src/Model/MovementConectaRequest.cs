/*
 * Request for movement data that selects customer, movement and stock downloads with three
 * separate flags.
 */
using System;

namespace Galritec.Model
{
    /// <summary>
    /// Unlike most models here, this class does not derive from GalritecApiResult.
    /// </summary>
    public class MovementConectaRequest
    {
        public MovementConectaRequest()
        {
            // The creation stamp is local time, taken when the object is built.
            this.creatingDate = DateTime.Now;
        }

        public DateTime creatingDate { get; set; }

        public string ClientId { get; set; }
                
        public int TenantId { get; set; }

        public int infoId { get; set; }

        public bool isDownloadCustomer { get; set; }

        public bool isDownloadMovement { get; set; }

        public bool isDownloadStock { get; set; }

        public string Url { get; set; }
    }
}
