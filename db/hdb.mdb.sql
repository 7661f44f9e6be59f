-- Document templates (003, 015).
create table hdb (yid text, fname text, yname text, pjj text, sul text, hakgi text, allyear text, sub text, subt text, subc text, myy text, ha text, vy text, ve text, sun text, prenoall text, prenohead text, prenonae text, prenot0 text, prenot1 text);
create table hdbg (yid text, fname text, yname text, pjj text, sul text, hakgi text, allyear text, sub text, subt text, subc text, myy text, ha text, vy text, ve text, sun text, prenoall text, prenohead text, prenonae text, prenot0 text, prenot1 text);
