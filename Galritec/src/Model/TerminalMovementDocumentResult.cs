/*
 * Result-side shape of a document attached to a terminal movement: its own Id, the id of its
 * movement, and an authorization code and time. It mirrors TerminalMovementDocumentRequest without
 * the receipt text, and its TerminalMovement link is a TerminalMovementResult instead of a request
 * type. Each setter routes through the inherited SetProperty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TerminalMovementDocumentResult : GalritecApiResult
    {
        #region Attributes and Properties

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        private int _TerminalMovementId;
        public int TerminalMovementId
        {
            get { return _TerminalMovementId; }
            set { SetProperty(ref _TerminalMovementId, value); }
        }

        private string _AuthorizationCode;
        public string AuthorizationCode
        {
            get { return _AuthorizationCode; }
            set { SetProperty(ref _AuthorizationCode, value); }
        }

        /// <summary>
        /// Not nullable, so a missing time reads as DateTime.MinValue.
        /// </summary>
        private DateTime _AuthorizationTime;
        public DateTime AuthorizationTime
        {
            get { return _AuthorizationTime; }
            set { SetProperty(ref _AuthorizationTime, value); }
        }

     

        private TerminalMovementResult _TerminalMovement;
        /// <summary>
        /// Left out of JSON in both directions, so only TerminalMovementId travels, and this link
        /// stays null after deserializing.
        /// </summary>
        [JsonIgnore]
        public TerminalMovementResult TerminalMovement
        {
            get { return _TerminalMovement; }
            set { SetProperty(ref _TerminalMovement, value); }
        }

     
        
        #endregion Attributes and Properties

        #region Methods

        #endregion Methods
    }
}
