/* Part of the stand-in for the DNM stick hardware (see dnm_stick.py). A pseudo-terminal has no
   modem lines, so opening it as a serial port fails on the DTR ioctl; preloaded, this ioctl
   answers the modem-line requests with success when the real call says ENOTTY. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl (int fd, unsigned long request, ...)
{
   static int (*real_ioctl) (int, unsigned long, void *);
   va_list ap;
   va_start (ap, request);
   void *arg = va_arg (ap, void *);
   va_end (ap);
   if (!real_ioctl)
      real_ioctl = (int (*) (int, unsigned long, void *)) dlsym (RTLD_NEXT, "ioctl");
   int r = real_ioctl (fd, request, arg);
   if (r < 0 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
      if (request == TIOCMGET)
         *(int *) arg = 0;
      return 0;
   }
   return r;
}
