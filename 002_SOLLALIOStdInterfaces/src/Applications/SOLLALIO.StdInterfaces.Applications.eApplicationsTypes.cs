namespace SOLLALIO.StdInterfaces.Applications {
    /// <summary>
    /// Application images kept in the device's file system (external flash) and copied from there.
    /// </summary>
    internal enum eApplicationsFunctionCodes : int
    {
        eApplicationsFC_eraseFileSystem = 1212046817,
        eApplicationsFC_writeFileSystem = -1398201543,
        eApplicationsFC_getNumOfApplications = 862380254,
        eApplicationsFC_getApplicationName = -1740559821,
        eApplicationsFC_set_TargetApplicationName = 417755390,
        eApplicationsFC_flashTargetApplication = -591871066,
        eApplicationsFC_get_ProgressBar = 1934660185
    }

}
