namespace TornMentEdition.Classes
{
    /// <summary>
    /// The app's notification permission.
    /// </summary>
    public class cMessages
    {
        /// <summary>
        /// Checks the notification permission and asks for it when it is not granted. Where the
        /// platform has no such permission to ask, the answer is Unknown.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestNotificationPermission()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.PostNotifications>();
                if (status == PermissionStatus.Granted)
                    return status;
                return await Permissions.RequestAsync<Permissions.PostNotifications>();
            }
            catch (NotImplementedException)
            {
                return PermissionStatus.Unknown;
            }
        }

        /// <summary>
        /// Asks for the notification permission.
        /// </summary>
        public async Task<PermissionStatus> RequestNotificationPermission()
        {
            try
            {
                return await Permissions.RequestAsync<Permissions.PostNotifications>();
            }
            catch (NotImplementedException)
            {
                return PermissionStatus.Unknown;
            }
        }
    }
}
