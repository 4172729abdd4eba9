/*
 * Forwards user-behavior, log and install-environment uploads, plus a last-upload-date query, to
 * the service contract, creating a new channel from the inherited factory on every call. Each
 * failure is caught and handed to the inherited HandleException, so no exception reaches the
 * caller unless that handler throws.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.ExterenalService.Core;
using System.Management;
using System.Net.NetworkInformation;


namespace UserBehaviorProxy
{
    internal class UserBehaviorsClient : ServiceChannels.ServiceChannelHost<IUserBehaviorsService>,
                                        IUserBehaviorsService
    {
    public void UploadUserBehaviors( UserBehaviorMessage message )
    {   
        try {
            this.GetChannelFactory().CreateChannel().UploadUserBehaviors( message );
        } catch( Exception ex ) {
            this.HandleException( ex );
        }
    }

    public DateTime GetLastUploadLogDate( string userName )
    {
        // The local current time is the fallback, so after a failure that HandleException absorbs,
        // the caller gets now instead of a server date.
        DateTime lastDate = DateTime.Now;
        try {
            lastDate = this.GetChannelFactory().CreateChannel().GetLastUploadLogDate( userName );
        } catch( Exception ex ) {
            this.HandleException( ex );
        }
        return lastDate;
    }

    public void UploadLogs( UserLogMessage message )
    {
        try {
            this.GetChannelFactory().CreateChannel().UploadLogs( message );
        } catch( Exception ex ) {
            this.HandleException( ex );
        }
    }

    public void UploadInstallEnvironment( BriraLin.ExterenalService.Core.DataContract.UserInstallEnvironment environment )
    {
        try {
            this.GetChannelFactory().CreateChannel().UploadInstallEnvironment( environment );
        } catch( Exception ex ) {
            this.HandleException( ex );
        }
    }
  }
}
