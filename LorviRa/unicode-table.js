// Writes Unidecoder's Unicode.json: { high byte: [256 replacements] } from the xNN.js tables in DIR.
const fs = require('fs'), path = require('path');
const [dir, out] = process.argv.slice(2);
const table = {};
for (const f of fs.readdirSync(dir).filter(f => /^x[0-9a-f]{2}\.js$/.test(f)))
    table[parseInt(f.slice(1, 3), 16)] = require(path.resolve(dir, f));
fs.writeFileSync(out, JSON.stringify(table));
