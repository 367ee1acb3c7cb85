/*
 * Request-side shape of a document attached to a terminal movement: its own Id, the id of the
 * movement it belongs to, an authorization code and time, and the receipt text. Every setter
 * passes its backing field to the inherited SetProperty. The TerminalMovement object is excluded
 * from JSON, so only TerminalMovementId links the document to its movement in a payload.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TerminalMovementDocumentRequest : GalritecApiResult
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
        /// AuthorizationTime is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _AuthorizationTime;
        public DateTime AuthorizationTime
        {
            get { return _AuthorizationTime; }
            set { SetProperty(ref _AuthorizationTime, value); }
        }

        /// <summary>
        /// ReceiptContent exists on this request shape only; TerminalMovementDocumentResult has no
        /// such field.
        /// </summary>
        private string _ReceiptContent;
        public string ReceiptContent
        {
            get { return _ReceiptContent; }
            set { SetProperty(ref _ReceiptContent, value); }
        }

        private TerminalMovementRequest _TerminalMovement;
        /// <summary>
        /// Newtonsoft skips this property when serializing and deserializing, so after a round trip
        /// it is null until code sets it.
        /// </summary>
        [JsonIgnore]
        public TerminalMovementRequest TerminalMovement
        {
            get { return _TerminalMovement; }
            set { SetProperty(ref _TerminalMovement, value); }
        }


        #endregion Attributes and Properties

        #region Methods

        #endregion Methods
    }
}
