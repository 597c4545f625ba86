/* Stands in for the native C10 project database library HxiComVC9.dll that 062's HxiCom class
 * calls (Windows only, not available). A plain stand-in that lets the code run: it opens a
 * session and accepts an existing folder as the project path, but reads no project database, so
 * it enumerates no objects and every object query answers "not found" (non-zero). Built by
 * 062's csproj into libHxiComVC9.so, which Mono finds for DllImport("HxiComVC9.dll"). */
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef struct HxiSession
{
  unsigned short idSource;
  char *projectPath;
} HxiSession;

void *OpenHxiCommunications(unsigned short idSource)
{
  HxiSession *session = calloc(1, sizeof(HxiSession));
  if (session != NULL)
    session->idSource = idSource;
  return session;
}

int CloseHxiCommunications(void *handle)
{
  HxiSession *session = handle;
  if (session == NULL)
    return -1;
  free(session->projectPath);
  free(session);
  return 0;
}

int HXI_SetProjectPath(void *handle, const char *path)
{
  HxiSession *session = handle;
  struct stat st;
  if (session == NULL || path == NULL || stat(path, &st) != 0 || !S_ISDIR(st.st_mode))
    return -1;
  free(session->projectPath);
  session->projectPath = strdup(path);
  return 0;
}

static int EnumNothing(void *handle, void **lpbuf, int *eCount)
{
  *lpbuf = NULL;
  *eCount = 0;
  return handle == NULL ? -1 : 0;
}

int HXI_Enum(void *handle, unsigned int eType, const char *project, const char *station,
             const char *scanworld, void **lpbuf, int *eCount)
{
  return EnumNothing(handle, lpbuf, eCount);
}

int HXI_GetTargetList(void *handle, const char *project, const char *station,
                      const char *scanworld, void **lpbuf, int *eCount)
{
  return EnumNothing(handle, lpbuf, eCount);
}

void HXI_bFree(void *lpbuf)
{
  free(lpbuf);
}

int NormalizeFileName(void *handle, const char *objpath, char *filepath, unsigned int scanMode)
{
  return -1;
}

int HXI_GetScanHeaderTrailer(void *handle, unsigned int mode, void *header, void *trailer,
                             const char *fpath)
{
  return -1;
}

int HXI_GetControlInfo(void *handle, const char *project, const char *controlInfoString,
                       void *controlInfo)
{
  return -1;
}

int HXI_GetStationTransform(void *handle, const char *abstractPath, void *stationTransform)
{
  return -1;
}

int HXI_IsTransformGlobal(void *handle, const char *abstractPath, int *isGlobal)
{
  *isGlobal = 0;
  return -1;
}

int HXI_GetTargetInfo(void *handle, const char *project, const char *station,
                      const char *scanworld, const char *targetName, void *targetInfo)
{
  return -1;
}

int HXI_GetSetup(void *handle, const char *project, const char *station, const char *scanworld,
                 void *setupInfo, void *regInfos, int maxRegInfos)
{
  return -1;
}

int HXI_GetSetupReport(void *handle, const char *project, const char *station,
                       const char *scanworld, char *report, int sizeReport)
{
  return -1;
}
