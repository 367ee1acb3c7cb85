/*
 * Wraps the token string of an API result in a field-backed property.
 */
using System;

namespace Galritec.Model
{
    public class GetRedeemTokenResult : GalritecApiResult
    {

        private String _TokenValue;
        public String TokenValue
        {
            get { return _TokenValue; }
            set { _TokenValue = value; }
        }

    }
}
