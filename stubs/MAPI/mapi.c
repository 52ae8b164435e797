/* Stand-in for Simple MAPI's MAPI32.DLL (the Windows mail client behind it), for machines that
   lack one. It has only what CYDETOR.Messaging.Mail ([DllImport("MAPI32.DLL")]) calls:
   MAPILogon and MAPILogoff, which always succeed, and MAPISendMail, which sends nothing but
   records the message it is handed, one file a message, in the folder named by $MAPI_OUTBOX,
   else $XDG_DATA_HOME (default ~/.local/share)/MAPI/Outbox. With MAPI_DIALOG it records just
   the same, as if the user pressed Send. Mono loads it as libMAPI32.DLL.so (a name it probes
   for MAPI32.DLL) and passes the strings as UTF-8. A record reads:
       To: NAME <ADDRESS>          one line a recipient, "Cc:" for copies; <ADDRESS> if given
       Subject: SUBJECT
       Attachment: NAME <PATH>     one line an attachment
       Dialog: yes|no
       (empty line)
       BODY                                                                                  */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* Simple MAPI's structures, with ULONG as the callers' 32-bit int. */
typedef struct {
    unsigned reserved, recipClass;
    char *name, *address;
    unsigned eidSize;
    void *entryId;
} MapiRecipDesc;

typedef struct {
    unsigned reserved, flags, position;
    char *pathName, *fileName;
    void *fileType;
} MapiFileDesc;

typedef struct {
    unsigned reserved;
    char *subject, *noteText, *messageType, *dateReceived, *conversationId;
    unsigned flags;
    MapiRecipDesc *originator;
    unsigned recipCount;
    MapiRecipDesc *recips;
    unsigned fileCount;
    MapiFileDesc *files;
} MapiMessage;

enum { SUCCESS_SUCCESS = 0, MAPI_E_FAILURE = 2 };
enum { MAPI_CC = 2, MAPI_BCC = 3, MAPI_DIALOG = 0x0008 };

/* Makes path and its parents; 0 when it exists afterwards. */
static int make_folder(char *path)
{
    for (char *p = path + 1; *p; p++) {
        if (*p == '/') {
            *p = 0;
            mkdir(path, 0755);
            *p = '/';
        }
    }
    return mkdir(path, 0755) == 0 || errno == EEXIST ? 0 : -1;
}

static const char *text(const char *s)
{
    return s ? s : "";
}

int MAPILogon(void *hwnd, const char *profile, const char *password, int flags, int reserved, void **session)
{
    if (session)
        *session = (void *)1;
    return SUCCESS_SUCCESS;
}

int MAPILogoff(void *session, void *hwnd, int flags, int reserved)
{
    return SUCCESS_SUCCESS;
}

int MAPISendMail(void *session, void *hwnd, const MapiMessage *message, int flags, int reserved)
{
    static int count;
    char folder[4096], path[4200];
    const char *outbox = getenv("MAPI_OUTBOX"), *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    if (!message)
        return MAPI_E_FAILURE;
    if (outbox && *outbox)
        snprintf(folder, sizeof folder, "%s", outbox);
    else if (data && *data)
        snprintf(folder, sizeof folder, "%s/MAPI/Outbox", data);
    else
        snprintf(folder, sizeof folder, "%s/.local/share/MAPI/Outbox", home ? home : "");
    if (make_folder(folder) != 0)
        return MAPI_E_FAILURE;
    snprintf(path, sizeof path, "%s/message-%ld-%d-%d.txt", folder, (long)time(NULL), (int)getpid(), ++count);
    FILE *f = fopen(path, "w");
    if (!f)
        return MAPI_E_FAILURE;
    for (unsigned i = 0; i < message->recipCount; i++) {
        const MapiRecipDesc *r = &message->recips[i];
        fprintf(f, "%s: %s", r->recipClass == MAPI_CC ? "Cc" : r->recipClass == MAPI_BCC ? "Bcc" : "To", text(r->name));
        if (r->address)
            fprintf(f, " <%s>", r->address);
        fputc('\n', f);
    }
    fprintf(f, "Subject: %s\n", text(message->subject));
    for (unsigned i = 0; i < message->fileCount; i++)
        fprintf(f, "Attachment: %s <%s>\n", text(message->files[i].fileName), text(message->files[i].pathName));
    fprintf(f, "Dialog: %s\n\n%s", flags & MAPI_DIALOG ? "yes" : "no", text(message->noteText));
    return fclose(f) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
