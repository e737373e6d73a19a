<tr id="ctl04_TodouhukenRow"><td><strong>H“cŒ§</strong><ul></ul></td></tr>
