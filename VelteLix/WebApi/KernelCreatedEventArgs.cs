/*
 * Hands the newly built kernel to KernelCreated handlers so that they can add bindings.
 */
namespace VelteLix.GIS.WebApi
{
    using System;
    using Ninject;

    public class KernelCreatedEventArgs : EventArgs
    {
        public KernelCreatedEventArgs(IKernel kernel)
        {
            Kernel = kernel;
        }

        public IKernel Kernel { get; private set; }
    }
}
