/*
 * Plays the wav prompt named after a bill status from the Voice folder beside the program. A
 * missing file or a playback error is only logged and never thrown to the caller.
 */
using System;
using System.IO;
using System.Media;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Spoken prompts: plays Voice\&lt;status name&gt;.wav under the program's folder.</summary>
    public static class PlayVoice
    {
        public enum WeiZhiFuBillStatus
        {
            微信支付出错,
            小程序订单,
            PayCompleted
        }

        private static readonly string VoiceFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Voice");

        public static void PlayWavFile(WeiZhiFuBillStatus status)
        {
            // The file name is the enum member's own name, so PayCompleted gives PayCompleted.wav.
            string file = Path.Combine(VoiceFolder, status.ToString() + ".wav");
            try
            {
                if (!File.Exists(file))
                {
                    Log4NetService.NotesToFile("语音文件不存在:" + file);
                    return;
                }
                using (var player = new SoundPlayer(file))
                {
                    player.Play();
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("播放语音异常:" + file + " " + ex.Message);
            }
        }
    }
}
