/*
 * Runs one call against a list of remote services, trying them in order and returning the first
 * result that does not throw. CallServices adapts the typed list and delegate to the
 * base-interface form that GenericCallServices and subclasses work with.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.DataManagement.Utilities
{
    public class DataManagementServicesCaller
    {
        public object CallServices<T>(IList<T> services, ServiceCallDelegate<T> activity, ResourceInfoTuple errorTuple)
            where T : IRRemotableService
        {
            // IList<T> is not covariant, so both are converted: the wrapper casts each service
            // back to T, and CopyList builds a new list of the base interface.
            var internalActivity = new ServiceCallDelegate<IRRemotableService>(service => activity((T)service));
            return GenericCallServices(CopyList(services), internalActivity, errorTuple);
        }

        protected virtual object GenericCallServices(IList<IRRemotableService> services, ServiceCallDelegate<IRRemotableService> activity,
                                                     ResourceInfoTuple errorTuple)
        {
            // A single service is called directly, so its exception propagates unwrapped.
            if (services.Count == 1) return activity(services[0]);

            ExceptionAccumulator accumulator = BuildExceptionAccumulator(errorTuple);

            foreach (var service in services)
            {
                try
                {
                    return activity(service);
                }
                catch (Exception exception)
                {
                    // Failures are collected per service UniqueId and the next service is tried.
                    accumulator.Add(service.RemotableServiceDescription.UniqueId, exception);
                }
            }
            // Reached when every service failed, and also for an empty list, which throws with
            // nothing collected.
            throw accumulator.Build();
        }

        protected virtual ExceptionAccumulator BuildExceptionAccumulator(ResourceInfoTuple errorTuple)
        {
            return new ExceptionAccumulator(errorTuple);
        }

        private IList<IRRemotableService> CopyList<T>(IList<T> original) where T : IRRemotableService
        {
            IList<IRRemotableService> list = new List<IRRemotableService>(original.Count);
            for (int i = 0; i < original.Count; ++i)
            {
                list.Add(original[i]);
            }
            return list;
        }
    }
}
