/*
 * Stand-in for the native Windows library Zeitplaner.Data.Import.dll (function "konvertieren"),
 * which converts an old Zeitplaner 3.x data file into a temporary 4.x file for
 * ImportZpl3xDialog. The real library and its 3.x reader are not available; this stand-in
 * cannot read the 3.x format. It copies an old file that already holds the 4.x XML to the
 * temporary file and returns NULL (success); for a missing or unreadable file it returns a
 * static error text (the dialog only tests the pointer for NULL). The ini file and the three
 * flags are ignored.
 * Built with gcc into libZeitplanerDataImport.so (Zeitplaner.WinApp/Zeitplaner.WinApp.csproj),
 * mapped by <dllmap> in Zeitplaner.WinApp.exe.config.
 */
#include <stdio.h>

const char *konvertieren(const char *oldZplFileName, const char *tmpFileName, const char *iniFileName,
                         unsigned char readAddresses, unsigned char useManualStringConversion,
                         unsigned char compareBirthDays)
{
    char buffer[65536];
    size_t n;
    FILE *in = fopen(oldZplFileName, "rb");
    FILE *out;

    if (in == NULL)
    {
        return "Die alte Zeitplaner-Datei kann nicht gelesen werden.";
    }
    out = fopen(tmpFileName, "wb");
    if (out == NULL)
    {
        fclose(in);
        return "Die temporaere Datei kann nicht geschrieben werden.";
    }
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
    {
        if (fwrite(buffer, 1, n, out) != n)
        {
            fclose(in);
            fclose(out);
            return "Die temporaere Datei kann nicht geschrieben werden.";
        }
    }
    if (ferror(in))
    {
        fclose(in);
        fclose(out);
        return "Die alte Zeitplaner-Datei kann nicht gelesen werden.";
    }
    fclose(in);
    return fclose(out) == 0 ? NULL : "Die temporaere Datei kann nicht geschrieben werden.";
}
