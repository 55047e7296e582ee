using System;
using System.Collections.Generic;
using System.Linq;
using MelvoLor.Models;

namespace MelvoLor
{
    /// <summary>
    /// Writes activity rows for one customer; disposing it also disposes the context, including one
    /// passed in by the caller.
    /// </summary>
    public class CustomerLogger : IDisposable
    {
        private CloudEntities _cloudEntities;
        private Guid _customerId;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="CustomerID">The customer getting logged.</param>
        public CustomerLogger(Guid CustomerID)
        {
            _customerId = CustomerID;
            // The logger creates and owns its own context here.
            _cloudEntities = DataConnections.GetCloudEntities(CustomerID, false);
        }

        /// <summary>
        /// Constructor with connection to provided cloudEntities
        /// </summary>
        /// <param name="CustomerID">The customer getting logged.</param>
        /// <param name="cloudEntities">The cloudEntities to use for log calls.</param>
        public CustomerLogger(Guid CustomerID, CloudEntities cloudEntities)
        {
            _customerId = CustomerID;
            _cloudEntities = cloudEntities;
        }

        /// <summary>
        /// Creates a log of a certain type, provided by a specified user
        /// </summary>
        /// <param name="logType">The type of the log to get added</param>
        /// <param name="details">Details on the log getting added</param>
        /// <param name="userId">The user that has requested this log</param>
        public void AddLog(string logType, string details, Guid? userId)
        {
            try
            {
                // A new log type is only added to the context here and is saved together with the
                // log by SaveChanges below.
                Guid logId = CheckLogType(logType);

                var log = new CustomerLog()
                {
                    Id = Guid.NewGuid(),
                    LogTypeId = logId,
                    StampTimestamp = DateTime.UtcNow,
                    CustomerId = _customerId,
                    Details = details,
                    UserId = userId
                };
                _cloudEntities.CustomerLogs.Add(log);
                _cloudEntities.SaveChanges();
            }
            catch (Exception ex)
            {
                // Failures are logged to the service bus and swallowed, so callers never see a
                // failed save.
                var logger = new Logger("CustomerLogger");
                logger.Log(ErrorLevel.Error, ex.ToString());
            }
        }

        /// <summary>
        /// All entries are saved in one SaveChanges, so on failure none of them are stored.
        /// </summary>
        public void BatchAddLog(string logType, List<string> details, Guid? userId)
        {
            try
            {
                Guid logId = CheckLogType(logType);

                // Entries share the log type and user but each gets its own timestamp and Id.
                details.ForEach(x => _cloudEntities.CustomerLogs.Add(
                    new CustomerLog()
                    {
                        Id = Guid.NewGuid(),
                        LogTypeId = logId,
                        StampTimestamp = DateTime.UtcNow,
                        CustomerId = _customerId,
                        Details = x,
                        UserId = userId
                    }));
                _cloudEntities.SaveChanges();
            }
            catch (Exception ex)
            {
                var logger = new Logger("CustomerLogger");
                logger.Log(ErrorLevel.Error, ex.ToString());
            }
        }

        public void Dispose()
        {
            _cloudEntities.Dispose();
        }

        /// <summary>
        /// Checks database for logtype and adds it if not existing.
        /// </summary>
        /// <param name="logType">The CustomerLog type</param>
        /// <returns>The Id of the CustomerLog</returns>
        private Guid CheckLogType(string logType)
        {
            //Perform log type lookup and set id constant before if else
            var localLogType = _cloudEntities.LogTypes.FirstOrDefault(x => x.Name == logType);

            Guid logId;

            //If log type is not found
            if (localLogType == null)
            {
                // Two loggers adding the same new type at once can each create a row with this
                // name, since the lookup and insert are not atomic.
                logId = Guid.NewGuid();
                _cloudEntities.LogTypes.Add(new LogType()
                {
                    Id = logId,
                    Name = logType,
                    StampLastModified = DateTime.UtcNow
                });

            }
            else
            {
                logId = localLogType.Id;
            }
            return logId;
        }
    }

    public class DateTimeFormat
    {
        /// <summary>
        /// Yields in 2017-12-01 00:00:01.000
        /// </summary>
        public const string FullLength = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// Yields in 2017-12-01 00:00:01
        /// </summary>
        public const string MidLength = "yyyy-MM-dd HH:mm:ss";
    }
}
