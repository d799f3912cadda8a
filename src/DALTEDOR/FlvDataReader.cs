/*
 * Reads a fixed set of values out of an FLV file at fixed byte positions and packs them into an
 * FlvMetaInfo. GetFlvMetaInfo compares 10 bytes at offset 27 with MainDic.UM_FlvInfo_key, and only
 * on a match walks forward through the stream. It reads six big-endian doubles through
 * analysisMetaInfo and then a 24-byte text date. The helpers convert raw bytes to a string or a
 * double.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DALTEDOR
{
    public class FlvDataReader
    {
        #region 获取Flv的元数据属性值
        public static FlvMetaInfo GetFlvMetaInfo(string path)
        {
            //判断文件是否存在
            if (!System.IO.File.Exists(path))
            {
                throw (new Exception(path + " " + MainDic.UM_FlvInfoError_NoFile));
            }

            #region 声明参数
            // These defaults are what the caller gets for any value not read: false, zero and
            // DateTime.MinValue.
            bool exist = false;
            double duration = 0;
            double videoDataRate = 0;
            double audioDataRate = 0;
            double width = 0;
            double height = 0;
            double filesize = 0;
            DateTime date = DateTime.MinValue;
            #endregion

            #region 读取流
            using (FileStream fileStream = new FileStream(path, FileMode.Open))
            {
                // Any exception from here on is swallowed, so values read before the failure are
                // kept and the rest stay at their defaults.
                try
                {
                    byte[] flvByte = new byte[10];
                    fileStream.Seek(27, SeekOrigin.Begin);
                    fileStream.Read(flvByte, 0, 10);
                    //关键：Flv文件的前几个字节，对应flv的具体信息
                    String key = byteToString(flvByte);
                    //查看此Flv是否存在数据信息
                    if (key == MainDic.UM_FlvInfo_key)
                    {
                        exist = true;
                        // Each call skips its bytes relative to the current position and leaves
                        // the stream after its 8 bytes, so these calls must stay in this order.
                        duration = analysisMetaInfo(fileStream, 16, 8);
                        width = analysisMetaInfo(fileStream, 8, 8);
                        height = analysisMetaInfo(fileStream, 9, 8);
                        videoDataRate = analysisMetaInfo(fileStream, 16, 8);
                        audioDataRate = analysisMetaInfo(fileStream, 16, 8);
                        filesize = analysisMetaInfo(fileStream, 12, 8);
                        fileStream.Seek(17, SeekOrigin.Current);
                        byte[] fileByte = new byte[24];
                        fileStream.Read(fileByte, 0, 24);
                        String originalDate = byteToString(fileByte);
                        originalDate = originalDate.Substring(4);
                        // Rebuilds the text as characters 0–5, a slash, characters 16–19, a space,
                        // then characters 7–14 of the string after its first 4 characters are
                        // dropped.
                        originalDate = originalDate.Substring(0, 6) + "/" + originalDate.Substring(16, 4) + " " + originalDate.Substring(7, 8);
                        try
                        {
                            // If parsing fails, date keeps DateTime.MinValue while the other
                            // values stay as read.
                            date = Convert.ToDateTime(originalDate);
                        }
                        catch  { }
                    }
                }
                catch (Exception)
                {

                }
                fileStream.Close();
            }
            #endregion
            return new FlvMetaInfo(exist, duration, videoDataRate, audioDataRate, width, height, filesize, date);
        }
        #endregion

        #region 通过字节流解析信息
        /// <summary>
        /// Skips seek bytes forward from the current position, then reads length bytes as a
        /// reversed-order double; it is called only with length 8.
        /// </summary>
        private static double analysisMetaInfo(FileStream fileStream,int seek,int length)
        {
            fileStream.Seek(seek, SeekOrigin.Current);

            byte[] metaInfo = new byte[length];

            fileStream.Read(metaInfo, 0, length);

            return byteToDouble(metaInfo, true);

        }
        #endregion

        #region 将字节流转化为字符串
        private static string byteToString(byte[] b)
        {
            string s = string.Empty;

            foreach (byte item in b)
            {
                // Each byte becomes the char with the same code, 0 to 255.
                s += Convert.ToChar(item);
            }

            return s;
        } 
        #endregion

        #region 将字节流转化为Double
        private static double byteToDouble(byte[] value, bool reverse)
        {
            if (value.Length != 8)
            {
                throw new Exception(MainDic.UM_TO_Double);
            }
            if (reverse)
            {
                // Reverses the caller's array in place rather than a copy.
                Array.Reverse(value);
            }

            return BitConverter.ToDouble(value, 0);
        } 
        #endregion
    }
}
