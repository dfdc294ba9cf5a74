namespace Sandal.WASM.Constants
{
    /// <summary>
    /// Address of the gRPC-Web backend, read from the GrpcAddress setting at start. The static
    /// channels read it when their class is first used, so it must be set before that.
    /// </summary>
    public static class GrpcSettings
    {
        public static string GrpcAddress { get; set; } = "http://localhost:5001";
    }
}
