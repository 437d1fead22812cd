using Now.Business.WarehouseService;

namespace Now.Business.Clients
{
    public class WarehouseServiceClient : IWarehouseServiceClient
    {
        private readonly DraririxKernel.Authentication.ILoginService loginService;

        /// <summary>
        /// The login service is only stored here and no shown member reads it.
        /// </summary>
        public WarehouseServiceClient(DraririxKernel.Authentication.ILoginService loginService)
        {
            this.loginService = loginService;
        }

        private WarehouseServiceSoapClient CreateService()
        {
            return new WarehouseServiceSoapClient();
        }

        public GetUserPermissionsResult GetUserPermissions(GetUserPermissionsParameters parameters)
        {
            // Each call builds a new SOAP client from the endpoint configuration and closes it, or
            // aborts it on a failure, so no channel is kept between calls.
            var service = CreateService();
            try
            {
                var result = service.GetUserPermissions(parameters);
                service.Close();
                return result;
            }
            catch
            {
                service.Abort();
                throw;
            }
        }
    }
}
