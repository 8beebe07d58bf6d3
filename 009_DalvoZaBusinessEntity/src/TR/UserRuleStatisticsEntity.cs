/*
 * Records how a user responded when a rule fired on an activity: the rule name, an integer
 * response option, any redirect device text, the user and a creation time. Each record is keyed by
 * its own Guid.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    [Serializable]
    public class UserRuleStatisticsEntity : BaseEntity
    {
        public UserRuleStatisticsEntity()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="activityId"></param>
        /// <param name="ruleName"></param>
        /// <param name="userResponseOption"></param>
        /// <param name="redirectDeviceInfo"></param>
        /// <param name="username"></param>
        /// <param name="createDateUtc"></param>
        public UserRuleStatisticsEntity(
            Guid id,
            Guid activityId,
            string ruleName,
            int userResponseOption,
            string redirectDeviceInfo,
            string username,
            DateTime createDateUtc)
            : this()
        {
            // Every field except Status is filled here; Status stays 0 until set.
            Id = id;
            ActivityId = activityId;
            RuleName = ruleName;
            UserResponseOption = userResponseOption;
            RedirectDeviceInfo = redirectDeviceInfo;
            Username = username;
            CreateDateUtc = createDateUtc;
        }

        public Guid Id { get; set; }

        public Guid ActivityId { get; set; }

        [Trim]
        public string RuleName { get; set; }


        /// <summary>
        /// Stored as a plain int with no range check, so any value set is kept as is.
        /// </summary>
        public int UserResponseOption { get; set; }

        [Trim]
        public string RedirectDeviceInfo { get; set; }

        [Trim]
        public string Username { get; set; }

        /// <summary>
        /// Taken as supplied; nothing here sets it to the current time.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        // DB table status value
        public byte Status { get; set; }
    }
}
