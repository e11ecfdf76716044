// The files of this project were written against implicit usings; System.IO is left out because
// its File and Path types clash with the app's own.
global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Threading;
global using System.Threading.Tasks;
global using System.Net.Http;
