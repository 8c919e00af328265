/*
 * Holds protection info from the communication layer and derives a registration status from it.
 * The internal setter stores a new instance and decodes its username in place from Base64 into
 * UTF-16 text. If decoding fails, it substitutes the local user and domain names and logs the
 * error. IsRegistered reads the stored info, so that info has to be set first.
 */
using System;
using System.Text;

using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.DeviceManager.Services
{
    public class RegistrationService : AbstractService
    {
        #region FIELDS
        private cp_prot pInfo;
        #endregion

        #region CONSTRUCTOR
        public RegistrationService()
        {
            this.pInfo = null;
        }
        #endregion

        #region PUBLIC PROPS
        public cp_prot ProtectionInfo
        {
            get
            {
                return this.pInfo;
            }
            internal set
            {
                // Assigning the same reference again is skipped, so a username is never decoded
                // twice. The decoded text overwrites the field on the passed-in object itself.
                if (this.pInfo != value)
                {
                    this.pInfo = value;

                    if (this.pInfo != null)
                    {
                        try
                        {
                            this.pInfo.username = Encoding.Unicode.GetString(System.Convert.FromBase64String(this.pInfo.username));
                        }
                        catch (Exception ex)
                        {
                            this.pInfo.username = String.Format("{0}\r\n{1}", Environment.UserName, Environment.UserDomainName);
                            LogService.WriteInternalErrorEvent(this.GetType().Name, ex);
                        }
                    }
                }
            }
        }

        public Boolean IsRegistered
        {
            get
            {
                // Requires ProtectionInfo to have been set. Example: permit 1 with a decoded
                // non-empty username gives true, while permit 0 or an empty username gives false.
                return (this.pInfo.permit == 1) && !String.IsNullOrEmpty(this.pInfo.username);
            }
        }
        #endregion
    }
}
