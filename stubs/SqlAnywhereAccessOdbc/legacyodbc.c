/*
 * Stands in for the outside ODBC drivers the converters connect through: "SQL Anywhere 12"
 * (ProTesT databases: Driver={SQL Anywhere 12};uid=dba;pwd=sql;databasefile=FILE;START=...)
 * and "Microsoft Access Driver (*.mdb)" (F6Test databases: ...;dbq=FILE).
 * It hands all the work on to the SQLite ODBC driver (libsqliteodbc), which it is linked to:
 * only SQLDriverConnect is its own. That one takes the file from databasefile= or dbq=, opens
 * it through the SQLite driver (Database=FILE;NoCreat=1, so a missing file is refused, not made)
 * and attaches it as ProTesT, the owner the ProTesT SQL names its tables by (ProTesT.Relay).
 * Every other ODBC call the driver manager finds in the SQLite driver.
 * SQLITE_ODBC_LIB, the path of the SQLite driver library, is given by build.sh.
 */
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

typedef void *SQLHANDLE;
typedef void *SQLHWND;
typedef short SQLSMALLINT;
typedef unsigned short SQLUSMALLINT;
typedef int SQLINTEGER;
typedef short SQLRETURN;
typedef unsigned char SQLCHAR;

#define SQL_HANDLE_STMT 3
#define SQL_NTS (-3)
#define SQL_SUCCEEDED(r) (((r) & ~1) == 0)

typedef SQLRETURN (*DriverConnectFn)(SQLHANDLE, SQLHWND, SQLCHAR *, SQLSMALLINT, SQLCHAR *, SQLSMALLINT, SQLSMALLINT *, SQLUSMALLINT);
typedef SQLRETURN (*AllocHandleFn)(SQLSMALLINT, SQLHANDLE, SQLHANDLE *);
typedef SQLRETURN (*ExecDirectFn)(SQLHANDLE, SQLCHAR *, SQLINTEGER);
typedef SQLRETURN (*FreeHandleFn)(SQLSMALLINT, SQLHANDLE);

/* A function of the SQLite driver itself: looked up in its library, since a plain call would
   reach this library's SQLDriverConnect or the driver manager's function of the same name. */
static void *SqliteFunction(const char *sName)
{
    static void *s_oLib;
    if (s_oLib == NULL)
        s_oLib = dlopen(SQLITE_ODBC_LIB, RTLD_NOW | RTLD_LOCAL);
    return s_oLib == NULL ? NULL : dlsym(s_oLib, sName);
}

/* The value of a key (no case) in a connection string "k1=v1;k2=v2"; 0 when it's not there. */
static int GetValue(const char *sConn, const char *sKey, char *sValue, size_t iMax)
{
    size_t iKey = strlen(sKey);
    const char *p = sConn;
    while (*p != '\0')
    {
        const char *pEnd = strchr(p, ';');
        const char *pEq = strchr(p, '=');
        if (pEnd == NULL)
            pEnd = p + strlen(p);
        while (*p == ' ')
            p++;
        if (pEq != NULL && pEq < pEnd && (size_t)(pEq - p) == iKey && strncasecmp(p, sKey, iKey) == 0)
        {
            size_t iLen = (size_t)(pEnd - pEq - 1);
            if (iLen >= iMax)
                return 0;
            memcpy(sValue, pEq + 1, iLen);
            sValue[iLen] = '\0';
            return 1;
        }
        p = *pEnd == ';' ? pEnd + 1 : pEnd;
    }
    return 0;
}

SQLRETURN SQLDriverConnect(SQLHANDLE hDbc, SQLHWND hWnd, SQLCHAR *sIn, SQLSMALLINT iInLen,
                           SQLCHAR *sOut, SQLSMALLINT iOutMax, SQLSMALLINT *piOutLen, SQLUSMALLINT iCompletion)
{
    char sConn[4096], sFile[2048], sSqliteConn[8192], sAttach[4200];
    size_t i, j;
    DriverConnectFn fnConnect = (DriverConnectFn)SqliteFunction("SQLDriverConnect");
    size_t iLen = iInLen == SQL_NTS ? strlen((const char *)sIn) : (size_t)iInLen;
    SQLRETURN iRet;
    SQLHANDLE hStmt;

    if (fnConnect == NULL || iLen >= sizeof sConn)
        return -1;
    memcpy(sConn, sIn, iLen);
    sConn[iLen] = '\0';
    if (!GetValue(sConn, "databasefile", sFile, sizeof sFile) && !GetValue(sConn, "dbq", sFile, sizeof sFile))
        sFile[0] = '\0';
    snprintf(sSqliteConn, sizeof sSqliteConn, "%s;Database=%s;NoCreat=1", sConn, sFile);
    iRet = fnConnect(hDbc, hWnd, (SQLCHAR *)sSqliteConn, SQL_NTS, sOut, iOutMax, piOutLen, iCompletion);
    if (!SQL_SUCCEEDED(iRet) || sFile[0] == '\0')
        return iRet;

    /* the file as an SQL string literal, its quotes doubled */
    j = (size_t)sprintf(sAttach, "ATTACH DATABASE '");
    for (i = 0; sFile[i] != '\0'; i++)
    {
        if (sFile[i] == '\'')
            sAttach[j++] = '\'';
        sAttach[j++] = sFile[i];
    }
    strcpy(sAttach + j, "' AS ProTesT");
    if (SQL_SUCCEEDED(((AllocHandleFn)SqliteFunction("SQLAllocHandle"))(SQL_HANDLE_STMT, hDbc, &hStmt)))
    {
        ((ExecDirectFn)SqliteFunction("SQLExecDirect"))(hStmt, (SQLCHAR *)sAttach, SQL_NTS);
        ((FreeHandleFn)SqliteFunction("SQLFreeHandle"))(SQL_HANDLE_STMT, hStmt);
    }
    return iRet;
}
