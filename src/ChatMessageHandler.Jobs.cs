using System;
using System.IO;
using System.Net;

public static partial class ChatMessageHandler
{
    private sealed partial class RequestJob
    {
        /// <summary>
        /// Uploads the requested local map to the map server (setting MapUploadUrl), with the game key header.
        /// </summary>
        public void Run()
        {
            try
            {
                using (TimeoutWebClient client = new TimeoutWebClient())
                {
                    client.Headers.Add(Headers);
                    client.UploadFile(AppState.MapUploadUrl, MapPath.Value);
                }
            }
            catch (Exception ex)
            {
                AppState.LogException(ex, new string[] { MapPath.Value });
            }
        }
    }

    internal sealed partial class FetchJob
    {
        /// <summary>
        /// Downloads the map whose hash is Name from the map server (setting MapDownloadUrl) into the game
        /// folder, then reads the game's map list again.
        /// </summary>
        public void Run()
        {
            lock (AppState.RequestedMaps)
            {
                AppState.RequestedMaps.Add(Name);
            }

            try
            {
                string target = AppState.GameDirectory + Name + Path.GetExtension(Messages.MapFileName);
                using (TimeoutWebClient client = new TimeoutWebClient())
                {
                    client.DownloadFile(AppState.MapDownloadUrl + Name, target);
                }

                string gameKey = AppState.GameId.StartsWith(AppState.SecondaryGame) ? AppState.SecondaryGame : AppState.GameId.StartsWith(AppState.TertiaryGame) ? AppState.TertiaryGame : AppState.PrimaryGame;
                AppState.LoadMapList(AppState.GameDirectory, gameKey);
            }
            catch (Exception ex)
            {
                AppState.LogException(ex, new string[] { Name });
            }
            finally
            {
                lock (AppState.RequestedMaps)
                {
                    AppState.RequestedMaps.Remove(Name);
                }
            }
        }
    }
}
