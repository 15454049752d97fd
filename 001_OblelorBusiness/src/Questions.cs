/*
 * Keeps a cached list of voter IP strings under the VoteIps key. GetVoteIps seeds an empty list
 * when the key is empty. AddVoteIpByIp and CheckVoteIpExist both go through GetVoteIps, so they
 * work before any vote is recorded.
 */
using System;
using System.Collections.Generic;
using Oblelor.Common;

namespace Oblelor.Business
{
    /// <summary>

    /// 问题处理类
    /// </summary>
    public class Questions
    {
        /// <summary>
        /// 获取投票IP
        /// </summary>
        public static List<string> GetVoteIps()
        {
            object o = CacheHelper.GetValue(CacheKeys.VoteIps);
            if (o == null)
            {
                List<string> ipList = new List<string>();
                CacheHelper.SetValue(CacheKeys.VoteIps, ipList);
            }

            return (List<string>)CacheHelper.GetValue(CacheKeys.VoteIps);
        }

        /// <summary>
        /// 增加投票ip
        /// </summary>
        public static void AddVoteIpByIp(string ip)
        {
            List<string> ipList = GetVoteIps();
            // Contains compares strings exactly and case-sensitively, so each IP is held at most
            // once; adding the same IP twice leaves one entry.
            bool isExist = ipList.Contains(ip);
            if (!isExist)
            {
                ipList.Add(ip);
                CacheHelper.SetValue(CacheKeys.VoteIps, ipList);
            }
        }

        /// <summary>
        /// 检查ip存在否
        /// </summary>
        public static bool CheckVoteIpExist(string ip)
        {
            List<string> ipList = GetVoteIps();
            bool isExist = ipList.Contains(ip);
            return isExist;
        }
    }
}
